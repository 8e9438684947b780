/*
 * Keeps the player's gold, saved under the PlayerPrefs key "gold", and draws it in a box. Layout
 * values are fractions of the screen that become pixels in Start, and again every Update while
 * testMode is on. GoldPickUp and GoldDrop change the total and save it at once.
 */
using UnityEngine;
using System;

[Serializable]
[ExecuteInEditMode]
public class Inventory : MonoBehaviour {
	public int			gold;
	public GUIStyle		moneyBoxStyle;
	public GUIStyle		moneyStyle;
	private float		goldPosX;
	private float		goldPosY;
	private float		goldBoxWidth;
	private float		goldBoxHeight;
	
	[HideInInspector] public float	textScaleSlider;
	[HideInInspector] public float	goldPosXslider;
	[HideInInspector] public float  goldPosYslider;
	[HideInInspector] public float	goldBoxWidthSlider;
	[HideInInspector] public float	goldBoxHeightSlider;
	public bool						testMode;
						
	
	
	
	
	
	
	
	
	
	
	
	public virtual void Start () {
		// For example, a textScaleSlider of 0.05 at a screen height of 1080 gives a font size of
		// 54.
		moneyBoxStyle.fontSize = (int)(Screen.height * textScaleSlider);
			
		goldBoxWidth  = Screen.width * goldBoxWidthSlider;
		goldBoxHeight = Screen.height * goldBoxHeightSlider;
		
		goldPosX = Screen.width * goldPosXslider;
		goldPosY = Screen.height * goldPosYslider;
			
		// GetInt returns 0 when the key has never been saved.
		gold	= PlayerPrefs.GetInt("gold");
			
	}
	
	
	public virtual void Update () {
		if(testMode){
			moneyBoxStyle.fontSize = (int)(Screen.height * textScaleSlider);
			
			goldBoxWidth  = Screen.width * goldBoxWidthSlider;
			goldBoxHeight = Screen.height * goldBoxHeightSlider;
			
			goldPosX = Screen.width * goldPosXslider;
			goldPosY = Screen.height * goldPosYslider;

		}
	}
	
	
	public virtual void GoldPickUp (int goldPickUpAmount) {
			gold = gold + goldPickUpAmount;
			Debug.Log("PlayerPrefs:\t\tgold + " + goldPickUpAmount);
			PlayerPrefs.SetInt("gold" , gold);	
			Debug.Log("PlayerPrefs:\t\tgold = " + gold);	
	}
	
	
	public virtual void GoldDrop (int goldDropAmount) {
		// Subtracts only while gold is positive, then clamps the result at zero: gold 5 minus a
		// drop of 8 gives -3, which is stored as 0.
		if(gold >= 1){
			gold = gold - goldDropAmount;	
			Debug.Log("PlayerPrefs:\t\tgold - " + goldDropAmount);	
		}
			
		if(gold <= 0)
			gold = 0;
	
		PlayerPrefs.SetInt("gold" , gold);	
		Debug.Log("PlayerPrefs:\t\tgold = " + gold);
	}	
	
	
	
	public virtual void OnGUI () {
		GUI.depth = -2;
		// The "n0" format adds group separators and no decimals, so 12345 shows as "12,345" under
		// en-US culture.
		GUI.Box(new Rect(goldPosX,goldPosY,goldBoxWidth,goldBoxHeight), "      " + gold.ToString("n0"), moneyBoxStyle);
		GUI.Box(new Rect (Screen.width * 0.77f, Screen.height * 0.04f, Screen.width * 0.1f, Screen.height * 0.1f), "", moneyStyle);

	}
}
