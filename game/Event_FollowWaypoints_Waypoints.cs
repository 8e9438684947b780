/*
 * Relays the player's passage through a trigger as messages. A finish point tells the level
 * settings object, while start and intermediate points tell the event controller. The two mode
 * flags and the wayPoint flag array choose which message is sent.
 */
using UnityEngine;

[System.Serializable]
public class Event_FollowWaypoints_Waypoints : MonoBehaviour {

	public bool isEventStart;
	public bool isEventFinish;
	public GameObject eventController;
	public GameObject levelSettings;
	public bool[] wayPoint;

	public virtual void Awake ()
	{
		// The LevelSettings tag lookup runs only for finish points that have no reference assigned
		// in the editor.
		if(isEventFinish && levelSettings == null)
		levelSettings = GameObject.FindGameObjectWithTag("LevelSettings");
	}
	public virtual void OnTriggerEnter (Collider col) 
	{
		// Colliders with any other tag are ignored.
		if(col.gameObject.tag == "Player")
		{
			if(isEventFinish)
				levelSettings.SendMessage("PlayerFinish", SendMessageOptions.RequireReceiver);
			// Start points read wayPoint[0], so their array needs at least one element.
			if(isEventStart && wayPoint[0])
				eventController.SendMessage("Event_Start", SendMessageOptions.RequireReceiver);
			// On intermediate points, each true flag at index 1 through 16 sends its own numbered
			// message, so several can fire on one entry. The length checks let shorter arrays skip
			// missing indices, and flags past index 16 send nothing. For example, an array of
			// length 3 with index 2 true sends only Event_WayPoint_2.
			if(!isEventStart && !isEventFinish)
			{
				if(wayPoint.Length > 1 && wayPoint[1])
					eventController.SendMessage("Event_WayPoint_1", SendMessageOptions.RequireReceiver);
				if(wayPoint.Length > 2 && wayPoint[2])
					eventController.SendMessage("Event_WayPoint_2", SendMessageOptions.RequireReceiver);
				if(wayPoint.Length > 3 && wayPoint[3])
					eventController.SendMessage("Event_WayPoint_3", SendMessageOptions.RequireReceiver);
				if(wayPoint.Length > 4 && wayPoint[4])
					eventController.SendMessage("Event_WayPoint_4", SendMessageOptions.RequireReceiver);
				if(wayPoint.Length > 5 && wayPoint[5])
					eventController.SendMessage("Event_WayPoint_5", SendMessageOptions.RequireReceiver);
				if(wayPoint.Length > 6 && wayPoint[6])
					eventController.SendMessage("Event_WayPoint_6", SendMessageOptions.RequireReceiver);
				if(wayPoint.Length > 7 && wayPoint[7])
					eventController.SendMessage("Event_WayPoint_7", SendMessageOptions.RequireReceiver);
				if(wayPoint.Length > 8 && wayPoint[8])
					eventController.SendMessage("Event_WayPoint_8", SendMessageOptions.RequireReceiver);
				if(wayPoint.Length > 9 && wayPoint[9])
					eventController.SendMessage("Event_WayPoint_9", SendMessageOptions.RequireReceiver);
				if(wayPoint.Length > 10 && wayPoint[10])
					eventController.SendMessage("Event_WayPoint_10", SendMessageOptions.RequireReceiver);
				if(wayPoint.Length > 11 && wayPoint[11])
					eventController.SendMessage("Event_WayPoint_11", SendMessageOptions.RequireReceiver);
				if(wayPoint.Length > 12 && wayPoint[12])
					eventController.SendMessage("Event_WayPoint_12", SendMessageOptions.RequireReceiver);
				if(wayPoint.Length > 13 && wayPoint[13])
					eventController.SendMessage("Event_WayPoint_13", SendMessageOptions.RequireReceiver);
				if(wayPoint.Length > 14 && wayPoint[14])
					eventController.SendMessage("Event_WayPoint_14", SendMessageOptions.RequireReceiver);
				if(wayPoint.Length > 15 && wayPoint[15])
					eventController.SendMessage("Event_WayPoint_15", SendMessageOptions.RequireReceiver);
				if(wayPoint.Length > 16 && wayPoint[16])
					eventController.SendMessage("Event_WayPoint_16", SendMessageOptions.RequireReceiver);
			}
		}
	}
}
