/*
 * When the player enters the trigger, it hides the "Car GUI" object found at Start, shows the
 * loading text and texture, and loads the "Garage" scene.
 */
using UnityEngine;
using System;

[Serializable]
public class LoadGarage : MonoBehaviour {
	public GUIText    loadingText;
	public GUITexture loadingTexture;
	public GameObject carGUI;

	
	
	public virtual void Start () {
			carGUI = GameObject.Find("Car GUI");
	
	}
	
	
	public virtual void OnTriggerEnter (Collider col) {
			if(col.gameObject.tag == "Player"){
			carGUI.SetActive(false);	
			loadingTexture.enabled = true;
			loadingText.enabled    = true;
			Application.LoadLevel("Garage");
		}
	}
}
