/*
 * Snaps the player car onto the scene object named "Start Position" every frame, but only while
 * the Target field is already non-null; each frame that lookup overwrites Target.
 */
using UnityEngine;

[System.Serializable]
public class CarStartUpPosition : MonoBehaviour {

	public GameObject playerCar; // your car
	public bool[] raceNumber; // if do this script to your race number needed
	public bool[] levelNumber; // if do this script to your level number needed
	public Transform Target; // target your Start Position

	public virtual void Start ()
	{
	}

	public virtual void Update ()
	{
		if(Target != null)
		{
			Target = GameObject.Find("Start Position").transform;
			// The height comes from this component's own object, not from Target, so the car takes
			// this object's y.
			playerCar.transform.position = new Vector3(Target.position.x, transform.position.y, Target.position.z);
			// Only yaw is taken from Target; pitch and roll come from this object's rotation.
			playerCar.transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x, Target.transform.rotation.eulerAngles.y, transform.rotation.eulerAngles.z);

			// A non-empty flag array only adds a log line around the same placement.
			if(raceNumber.Length > 0)
			{
				Debug.Log ("race 0");
				playerCar.transform.position = new Vector3(Target.position.x, transform.position.y, Target.position.z);
				playerCar.transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x, Target.transform.rotation.eulerAngles.y, transform.rotation.eulerAngles.z);
			}

			if(levelNumber.Length > 0)
			{
				Debug.Log ("level 0");
				playerCar.transform.position = new Vector3(Target.position.x, transform.position.y, Target.position.z);
				playerCar.transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x, Target.transform.rotation.eulerAngles.y, transform.rotation.eulerAngles.z);
			}
		}
	}
}
