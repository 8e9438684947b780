/*
 * Starts an interstitial ad at scene start and reports each screen marked currentScreen to Google
 * Analytics, logging it twice: once by name and once through a screen-view hit builder.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class Screens {
	public string screenName;
	public bool currentScreen;
}
public class Analytics : MonoBehaviour {
	public GoogleAnalyticsV3 googleAnalytics;
	public List<Screens> screens;
	
	void Start() {
		AdMobUnityPlugin.StartInterstitial("ca-app-pub-0000000000000000/0000000000");
		for(int i = 0; i < screens.Count; i++){
			if(screens[i].currentScreen){
				googleAnalytics.LogScreen(screens[i].screenName);
				googleAnalytics.LogScreen(new AppViewHitBuilder().SetScreenName(screens[i].screenName));
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
