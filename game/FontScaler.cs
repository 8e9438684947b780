/*
 * Sets the GUIText font size to 6% of screen width, so 1280 gives 76.
 */
using UnityEngine;

[System.Serializable]
public class FontScaler : MonoBehaviour {
	public virtual void Start() {
		gameObject.guiText.fontSize = (int)(Screen.width * 0.06f);
	}
}
