using UnityEngine;
/////////////////////////////////////////////////////////////////////////////////
//
//    This script is used to point to the end of the level.
//
/////////////////////////////////////////////////////////////////////////////////

public class EventCompass : MonoBehaviour 
{
	public Transform finishPoint;
	public bool lookupFinishPoint;
	
	private void Start()
	{
		// Only the scene named "Level" with lookupFinishPoint set searches for the Garage-tagged
		// object. Elsewhere finishPoint must already be assigned.
		if(Application.loadedLevelName == "Level" && lookupFinishPoint == true)
		{
			finishPoint = GameObject.FindGameObjectWithTag("Garage").transform;
		}
	}
	
	private void Update()
	{
		transform.LookAt(finishPoint);
	}
}
