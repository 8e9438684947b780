using UnityEngine;

[System.Serializable]
public class TiledTextureAnimation : MonoBehaviour {

	public int uvAnimationTileX = 24;
	public int uvAnimationTileY = 1;
	public float framesPerSecond = 10.0f;

	/// <summary>
	/// Both tile counts must be above zero. Tiles play left to right, top row first, and loop.
	/// </summary>
	public virtual void Update() {
		//Calculate index
		int index = (int)(Time.time * framesPerSecond);
		// Example: a 24x1 sheet at 10 fps at 3.05 s gives frame 30, wrapped to 6, so u = 6/24 =
		// 0.25.
		index %= uvAnimationTileX * uvAnimationTileY;
			
		//Size of every tile
		Vector2 size = new Vector2 (1.0f / uvAnimationTileX, 1.0f / uvAnimationTileY);
		
		//Split into horizontal and vertical index
		int uIndex = index % uvAnimationTileX;
		int vIndex = index / uvAnimationTileX;

		//Build offset
		//v coordinate is the bottom of the image in opengl so we need to invert.
		Vector2 offset = new Vector2 (uIndex * size.x, 1.0f - size.y - vIndex * size.y);
			
		renderer.material.SetTextureOffset ("_MainTex", offset);
		renderer.material.SetTextureScale  ("_MainTex", size);	
	}
}
