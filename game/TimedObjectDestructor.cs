using UnityEngine;
using System;

[Serializable]
public class TimedObjectDestructor : MonoBehaviour {
		public float timeOut = 1.0f; //default to one second if not specified
		public bool  detachChildren;
	
	
	public virtual void Awake () {
		Invoke("DestroyNow", timeOut);
	}
	
	
      /// <summary>
      /// destroys the object
      /// </summary>
	public virtual void DestroyNow () {
		// Detaching first keeps the children alive after this object is destroyed.
		if(detachChildren){
			transform.DetachChildren();
		}
		
		DestroyObject(gameObject);
	}	
}
