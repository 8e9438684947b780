/*
 * When a collider tagged "Player" enters this trigger, the script sends goldPickUpAmount to the
 * STK_Inventory object in a GoldPickUp message, then destroys itself.
 */
using System;
using UnityEngine;

[Serializable]
public class STK_GoldPickUp : MonoBehaviour
{
	public int goldPickUpAmount = 3;
	private GameObject STK_Inventory;
	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player")
		{
			STK_Inventory = GameObject.Find("STK_Inventory");
			STK_Inventory.SendMessage("GoldPickUp", goldPickUpAmount, SendMessageOptions.RequireReceiver);
			UnityEngine.Object.Destroy(gameObject);
		}
	}
}
