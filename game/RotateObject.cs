using UnityEngine;
using System;

/// <summary>
/// rotates the object it is attached to
/// </summary>
[Serializable]
public class RotateObject : MonoBehaviour {
			public float rotateSpeed;
	
	
	public virtual void Start () {
		
	}
	
	
	public virtual void Update () {
		// rotateSpeed is degrees per second about local up, whatever the frame rate.
		transform.Rotate(Vector3.up * Time.deltaTime * rotateSpeed);
	}
}
