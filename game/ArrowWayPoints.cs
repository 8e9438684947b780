/*
 * Advances a chain of waypoints one step per event handler: each handler hides one waypoint, shows
 * the next, and points the arrow object's EventCompass finishPoint at it. Event_Start moves from
 * waypoint 0 to 1 and Event_WayPoint_N from N to N+1, so wayPoints needs at least 13 entries;
 * calling a handler out of order leaves earlier waypoints active.
 */
using UnityEngine;

public class ArrowWayPoints : MonoBehaviour
{
	public GameObject arrow;
	public GameObject[] wayPoints; //waypoint array
	private EventCompass eventCompass;
	
	void Awake()
	{
		// Finds the arrow by tag and replaces any inspector assignment before any handler uses it.
		arrow = GameObject.FindGameObjectWithTag("ArrowController");
	}
	
	void Event_Start()
	{
		wayPoints[0].SetActive(false);
		wayPoints[1].SetActive(true);
		// Clears the AudioSource clip on this object; only the start event does this.
		gameObject.audio.clip = null;
		// The compass target always follows the waypoint that was just shown.
		arrow.GetComponent<EventCompass>().finishPoint = wayPoints[1].transform;
	}
	void Event_WayPoint_1()
	{
		wayPoints[1].SetActive(false);
		wayPoints[2].SetActive(true);
		arrow.GetComponent<EventCompass>().finishPoint = wayPoints[2].transform;
	}
	
	void Event_WayPoint_2()
	{
		wayPoints[2].SetActive(false);
		wayPoints[3].SetActive(true);
		arrow.GetComponent<EventCompass>().finishPoint = wayPoints[3].transform;
	}
	
	void Event_WayPoint_3()
	{
		wayPoints[3].SetActive(false);
		wayPoints[4].SetActive(true);
		arrow.GetComponent<EventCompass>().finishPoint = wayPoints[4].transform;
	}
	
	void Event_WayPoint_4()
	{
		wayPoints[4].SetActive(false);
		wayPoints[5].SetActive(true);
		arrow.GetComponent<EventCompass>().finishPoint = wayPoints[5].transform;
	}
	
	void Event_WayPoint_5()
	{
		wayPoints[5].SetActive(false);
		wayPoints[6].SetActive(true);
		arrow.GetComponent<EventCompass>().finishPoint = wayPoints[6].transform;
	}
	
	void Event_WayPoint_6()
	{
		wayPoints[6].SetActive(false);
		wayPoints[7].SetActive(true);
		arrow.GetComponent<EventCompass>().finishPoint = wayPoints[7].transform;
	}
	
	void Event_WayPoint_7()
	{
		wayPoints[7].SetActive(false);
		wayPoints[8].SetActive(true);
		arrow.GetComponent<EventCompass>().finishPoint = wayPoints[8].transform;
	}
	
	void Event_WayPoint_8()
	{
		wayPoints[8].SetActive(false);
		wayPoints[9].SetActive(true);
		arrow.GetComponent<EventCompass>().finishPoint = wayPoints[9].transform;
	}
	
	void Event_WayPoint_9()
	{
		wayPoints[9].SetActive(false);
		wayPoints[10].SetActive(true);
		arrow.GetComponent<EventCompass>().finishPoint = wayPoints[10].transform;
	}
	
	void Event_WayPoint_10()
	{
		wayPoints[10].SetActive(false);
		wayPoints[11].SetActive(true);
		arrow.GetComponent<EventCompass>().finishPoint = wayPoints[11].transform;
	}
	
	void Event_WayPoint_11()
	{
		wayPoints[11].SetActive(false);
		wayPoints[12].SetActive(true);
		// Last step: waypoint 12 stays active because no handler moves past it.
		arrow.GetComponent<EventCompass>().finishPoint = wayPoints[12].transform;
	}
	

}
