/*
 * Acts as a pickup: when a Player-tagged collider enters, it sends its experience value through
 * ApplyExp to the object with that exact name, then destroys itself.
 */
using System;
using UnityEngine;

[Serializable]
//place on track and drive through to gain experience
public class ExperiencePickup : MonoBehaviour {
	public int experience;
	private GameObject STK_ExperienceAndLevelSystem;
	
	
	public ExperiencePickup()	{
		experience = 3;
	}
	
	
	public virtual void OnTriggerEnter (Collider other) {
		if(other.tag == "Player") {
			STK_ExperienceAndLevelSystem = GameObject.Find("STK_Exeperiene and Level System");
			STK_ExperienceAndLevelSystem.SendMessage("ApplyExp" , experience, SendMessageOptions.RequireReceiver);
			Destroy(gameObject);
		}
	}
}
