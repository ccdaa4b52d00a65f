// Stand-in for iTween's camera fade: it keeps the fade last asked for and draws nothing.
public class iTween
{
	public static string lastFade;

	public static void CameraFadeAdd() => lastFade = "CameraFadeAdd";

	public static void CameraFadeTo(float amount, float time) => lastFade = "CameraFadeTo(" + amount + ", " + time + ")";

	public static void CameraFadeFrom(float amount, float time) => lastFade = "CameraFadeFrom(" + amount + ", " + time + ")";
}
