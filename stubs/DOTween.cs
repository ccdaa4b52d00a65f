// Stand-in for the DG.Tweening namespace: the scripts only name it in a using directive.
namespace DG.Tweening
{
	public static class DOTween
	{
	}
}
