/*
 * Scrolls one material's textures each frame by minus elapsed time times river_speed, in full on
 * _BumpMap and at half on _MainTex: at 4 s with speed 0.5, offsets are -2 and -1.
 */
using System;
using UnityEngine;

[Serializable]
public class animate_uv : MonoBehaviour
{  
 	public float river_speed = 0.5f;
	public int material_index = 0;
	 Renderer myRenderer;
	
	public virtual void  Start()
	{
		myRenderer = renderer;

	}
	
	public virtual void  Awake()
	{
		myRenderer = renderer;
	}
	
	public virtual void  Update()
	{               
		float offset = -(Time.time * river_speed);     
		myRenderer.materials[material_index].SetTextureOffset("_MainTex",  new Vector2(0.0f, offset * 0.5f));
		myRenderer.materials[material_index].SetTextureOffset("_BumpMap",  new Vector2(0.0f, offset));
	}
}
