// Stand-in for the Google Analytics plug-in (an analytics service, not rebuilt): it sends
// nothing and logs each screen it was asked to log.
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
	public void LogScreen(string title) { Debug.Log("Analytics: screen " + title); }
	public void LogScreen(AppViewHitBuilder builder) { Debug.Log("Analytics: app view " + builder.screenName); }
}

public class AppViewHitBuilder
{
	internal string screenName;

	public AppViewHitBuilder SetScreenName(string screenName)
	{
		this.screenName = screenName;
		return this;
	}
}
