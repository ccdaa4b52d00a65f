// Stand-in for the ad service: it prints the ad it was asked for and shows none.
using UnityEngine;

public class AdNetwork
{
	public static void showAdMobInterstitial() => Debug.Log("AdNetwork: interstitial asked for, none shown");

	public static void Game_Over_Pause_Ads() => Debug.Log("AdNetwork: pause ad asked for, none shown");
}
