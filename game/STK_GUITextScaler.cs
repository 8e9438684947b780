/*
 * Sets this object's GUIText font size to textScaleSlider times the screen height at Start, and
 * again every frame while testMode is on.
 */
using UnityEngine;
using System;

[Serializable]
[ExecuteInEditMode]
public class STK_GUITextScaler : MonoBehaviour {
	[HideInInspector] public float	textScaleSlider;
	public bool						testMode;
	
	
	
	public virtual void Start () {
			gameObject.guiText.fontSize = (int)(Screen.height * textScaleSlider);
	}
	
	
	
	public virtual void Update () {
			if(testMode){ 
			gameObject.guiText.fontSize = (int)(Screen.height * textScaleSlider);
			}
	}
}
