using UnityEngine;

public class Demo_Admob : MonoBehaviour
{
	void Start ()
	{
		// Ads are started before ShowAds is called.
		AdMobUnityPlugin.StartAds();
		AdMobUnityPlugin.ShowAds ();
	}
	
	// Update is called once per frame
	void Update ()
	{
		//Exit Game
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}
	}
}
