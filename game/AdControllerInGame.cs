/*
 * Hides AdMob ads when the scene starts and quits the application when Escape is pressed.
 */
using UnityEngine;

public class AdControllerInGame : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		HideAds();
	}

	void Update () {
		// Unity reports the Android back button as Escape.
		if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
	}

	private void ShowAds(){
		AdMobUnityPlugin.ShowAds();
	}

	private void HideAds(){
		AdMobUnityPlugin.HideAds();
	}
}
