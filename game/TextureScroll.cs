/*
 * Scrolls the material's main texture offset in step with game time until StopScript is called.
 */
using UnityEngine;

[System.Serializable]
public class TextureScroll : MonoBehaviour
{

	public float scrollSpeed = 0.25f;
	public bool other;
	public bool scrollX_Axis; // for scroll texture on X axis
	public bool scrollY_Axis; // for scroll texture on Y axis
	
	private bool canExecute = true;
	 
	public virtual void FixedUpdate ()
	{
		if (canExecute == true)
    	{
			if (scrollY_Axis)
			{    
				float offsetY = Time.time * scrollSpeed;
				renderer.material.mainTextureOffset = new Vector2 (0, offsetY);
			}
			// When both axes are set, this later assignment replaces the Y offset, so only X
			// scrolls.
			if (scrollX_Axis)
			{
		        float offsetX = Time.time * scrollSpeed;
		        renderer.material.mainTextureOffset = new Vector2 (offsetX, 0);
			}
		}
	}	
	public virtual void StopScript()
	{
		canExecute = false;
	}
}
