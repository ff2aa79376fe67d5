// Stand-in for the interstitial ad wrapper: prints the ad that would be shown.
using UnityEngine;

public static class Advertisement
{
	public static void showAd() { PlayerLoop.Print("[ad] interstitial"); }
	public static void showAdAfterClick() { PlayerLoop.Print("[ad] after click"); }
}
