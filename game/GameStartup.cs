/*
 * Shows the loading text and image, then loads the scene named "Garage".
 */
using UnityEngine;

[System.Serializable]
public class GameStartup : MonoBehaviour {

	public GUIText loadingText;
	public GUITexture loadingTexture;

	public virtual void Start () {
		loadingTexture.enabled = true;
		loadingText.enabled = true;
		
		Application.LoadLevel("Garage");
	}
}
