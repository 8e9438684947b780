/*
 * Draws a full-screen texture on every GUI pass with an alpha that climbs linearly from 0 to 1
 * over fadeSpeedIn seconds, timed from Start. Start calls fadeIn, which clears alphaWait so OnGUI
 * begins computing the ramp.
 */
using System;
using UnityEngine;

[Serializable]
public class FadeInOverlay : MonoBehaviour
{
	public  Texture2D fadeInTexture = null;
	public float fadeSpeedIn = 0.0f;
	public int drawDepth = -1000;
	bool alphaWait = false;
	float alpha = 0.0f;
	int fadeDir = 1;
	float startTime = 0.0f;
	public virtual void Start()
	{
		startTime = Time.time;
		alphaWait = true;
		alpha = 0.0f;
		fadeIn();
	}
	
	public virtual void  fadeIn()
	{
		alphaWait = false;
		fadeDir = 1;
	}

	public virtual void  OnGUI()
	{
		if(alphaWait==false)
			alpha = Mathf.Lerp(0.0f , 1.0f , (Time.time - startTime) / fadeSpeedIn );
		
		alpha = Mathf.Clamp01(alpha);		
		
		Color col = GUI.color;
		col.a = alpha;
		GUI.color = col; 		
		GUI.depth = drawDepth; 
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeInTexture);
	}
}
