/*
 * Tracks Target in LateUpdate: it copies Target's x and z, keeps its own height, and sets its yaw
 * to Target's yaw plus 90 degrees.
 */
using UnityEngine;

public class CameraFollowMiniMap : MonoBehaviour
{
	
	public Transform Target;
	
	void LateUpdate ()
	{
		transform.position = new Vector3(Target.position.x, transform.position.y, Target.position.z);
		transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x, Target.transform.rotation.eulerAngles.y + 90f, transform.rotation.eulerAngles.z);
	}
}
