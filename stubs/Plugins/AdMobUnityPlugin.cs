// Stand-in for the AdMob ad plug-in (an ad service, not rebuilt): it shows no ads and only logs
// what it was asked, so a run can show it.
using UnityEngine;

public static class AdMobUnityPlugin
{
	public static void StartAds() { Debug.Log("AdMob: StartAds"); }
	public static void ShowAds() { Debug.Log("AdMob: ShowAds"); }
	public static void HideAds() { Debug.Log("AdMob: HideAds"); }
	public static void StartInterstitial(string adUnitId) { Debug.Log("AdMob: StartInterstitial " + adUnitId); }
}
