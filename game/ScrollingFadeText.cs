/*
 * Moves its GUIText upward while fading it out, then destroys the object.
 */
using UnityEngine;
using System;

[Serializable]
public class ScrollingFadeText : MonoBehaviour {
	public Color color = new Color(0.8f,0.8f,0,1);
	public float scroll = 0.05f;
	public float duration = 1.5f;
	public float alpha;
	
	
	
	public virtual void Start () {
		guiText.material.color = color;
		alpha = 1;

	}
	
	
	public virtual void Update () {
			if (alpha <= 0){
			UnityEngine.Object.Destroy(gameObject);
			return;
		}
		
		Vector3 position = transform.position;
		position.y += scroll * Time.deltaTime;
		transform.position = position;
		// With a duration of 1.5, alpha falls from 1 to 0 in about 1.5 seconds, and the next
		// Update then destroys the object.
		alpha -= Time.deltaTime / duration;
		Color textColor = guiText.material.color;
		textColor.a = alpha;
		guiText.material.color = textColor;
	}
}
