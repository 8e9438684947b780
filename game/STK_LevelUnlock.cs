/*
 * When something enters this object's trigger, loads the scene chosen by levelSelect from this
 * component's own levelName array, first setting the PlayerPrefs unlock flag for that number. The
 * flag unlockedLevel_N is the key LevelSelectMenu reads for its button Level N, so reaching level
 * N opens that button on the menu. Values 0 and 1 load without writing anything, and values
 * outside 0 to 30 match no branch and do nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class STK_LevelUnlock : MonoBehaviour
{
	/// <summary>
	/// Hidden in the Inspector but still serialized; defaults to 0, which loads levelName[0].
	/// </summary>
	[HideInInspector]
	public int levelSelect = 0;
	/// <summary>
	/// Indexed directly by levelSelect, so it needs an entry at every index up to the highest
	/// levelSelect used, 31 entries to cover 30.
	/// </summary>
	public  string[] levelName;

	 /// <summary>
	 /// Declared without a Collider parameter, so any entry into this object's trigger loads,
	 /// whatever entered.
	 /// </summary>
	 public virtual void OnTriggerEnter()
	{
		LoadLevel();
	}

	/// <summary>
	/// Each test is a separate if rather than else-if, but the values are distinct, so at most one
	/// branch runs per call.
	/// </summary>
	public virtual void  LoadLevel()
	{
		// No flag is written for 0 or 1; the menu reads no unlockedLevel_1 key, since its first
		// button always loads.
		if(levelSelect == 0)
			Application.LoadLevel(levelName[0]);
		if(levelSelect == 1)
			Application.LoadLevel(levelName[1]);

		// From 2 upward the flag is set before loading, so it is in place when the menu next
		// checks it; levelSelect 2 sets unlockedLevel_2 = 1, which opens the menu's Level 2 button
		// (levelNumber 1), then loads levelName[2] from this array.
		if(levelSelect == 2){
			PlayerPrefs.SetInt("unlockedLevel_2", 1);		
			Debug.Log("PlayerPrefs:\t\tunlockedLevel_2 = 1");
			Application.LoadLevel(levelName[2]);
		}
		
		if(levelSelect == 3){
			PlayerPrefs.SetInt("unlockedLevel_3", 1);		
			Debug.Log("PlayerPrefs:\t\tunlockedLevel_3 = 1");
			Application.LoadLevel(levelName[3]);
		}
		
		if(levelSelect == 4){
			PlayerPrefs.SetInt("unlockedLevel_4", 1);		
			Debug.Log("PlayerPrefs:\t\tunlockedLevel_4 = 1");
			Application.LoadLevel(levelName[4]);
		}
		
		if(levelSelect == 5){
			PlayerPrefs.SetInt("unlockedLevel_5", 1);		
			Debug.Log("PlayerPrefs:\t\tunlockedLevel_5 = 1");
			Application.LoadLevel(levelName[5]);
		}
		
		if(levelSelect == 6){
			PlayerPrefs.SetInt("unlockedLevel_6", 1);		
			Debug.Log("PlayerPrefs:\t\tunlockedLevel_6 = 1");
			Application.LoadLevel(levelName[6]);
		}
		
		if(levelSelect == 7){
			PlayerPrefs.SetInt("unlockedLevel_7", 1);		
			Debug.Log("PlayerPrefs:\t\tunlockedLevel_7 = 1");
			Application.LoadLevel(levelName[7]);
		}
		
		if(levelSelect == 8){
			PlayerPrefs.SetInt("unlockedLevel_8", 1);		
			Debug.Log("PlayerPrefs:\t\tunlockedLevel_8 = 1");
			Application.LoadLevel(levelName[8]);
		}
		
		if(levelSelect == 9){
			PlayerPrefs.SetInt("unlockedLevel_9", 1);		
			Debug.Log("PlayerPrefs:\t\tunlockedLevel_9 = 1");
			Application.LoadLevel(levelName[9]);
		}
		
		if(levelSelect == 10){
			PlayerPrefs.SetInt("unlockedLevel_10", 1);		
			Debug.Log("PlayerPrefs:\t\tunlockedLevel_10 = 1");
			Application.LoadLevel(levelName[10]);
		}
		
		if(levelSelect == 11){
			PlayerPrefs.SetInt("unlockedLevel_11", 1);		
			Debug.Log("PlayerPrefs:\t\tunlockedLevel_11 = 1");
			Application.LoadLevel(levelName[11]);
		}
		
		if(levelSelect == 12){
			PlayerPrefs.SetInt("unlockedLevel_12", 1);		
			Debug.Log("PlayerPrefs:\t\tunlockedLevel_12 = 1");
			Application.LoadLevel(levelName[12]);
		}
		
		if(levelSelect == 13){
			PlayerPrefs.SetInt("unlockedLevel_13", 1);		
			Debug.Log("PlayerPrefs:\t\tunlockedLevel_13 = 1");
			Application.LoadLevel(levelName[13]);
		}
		
		if(levelSelect == 14){
			PlayerPrefs.SetInt("unlockedLevel_14", 1);		
			Debug.Log("PlayerPrefs:\t\tunlockedLevel_14 = 1");
			Application.LoadLevel(levelName[14]);
		}
		
		if(levelSelect == 15){
			PlayerPrefs.SetInt("unlockedLevel_15", 1);		
			Debug.Log("PlayerPrefs:\t\tunlockedLevel_15 = 1");
			Application.LoadLevel(levelName[15]);
		}
		
		if(levelSelect == 16){
			PlayerPrefs.SetInt("unlockedLevel_16", 1);		
			Debug.Log("PlayerPrefs:\t\tunlockedLevel_16 = 1");
			Application.LoadLevel(levelName[16]);
		}
		
		if(levelSelect == 17){
			PlayerPrefs.SetInt("unlockedLevel_17", 1);		
			Debug.Log("PlayerPrefs:\t\tunlockedLevel_17 = 1");
			Application.LoadLevel(levelName[17]);
		}
		
		if(levelSelect == 18){
			PlayerPrefs.SetInt("unlockedLevel_18", 1);		
			Debug.Log("PlayerPrefs:\t\tunlockedLevel_18 = 1");
			Application.LoadLevel(levelName[18]);
		}
		
		if(levelSelect == 19){
			PlayerPrefs.SetInt("unlockedLevel_19", 1);		
			Debug.Log("PlayerPrefs:\t\tunlockedLevel_19 = 1");
			Application.LoadLevel(levelName[19]);
		}
		
		if(levelSelect == 20){
			PlayerPrefs.SetInt("unlockedLevel_20", 1);		
			Debug.Log("PlayerPrefs:\t\tunlockedLevel_20 = 1");
			Application.LoadLevel(levelName[20]);
		}
		
		if(levelSelect == 21){
			PlayerPrefs.SetInt("unlockedLevel_21", 1);		
			Debug.Log("PlayerPrefs:\t\tunlockedLevel_21 = 1");
			Application.LoadLevel(levelName[21]);
		}
		
		if(levelSelect == 22){
			PlayerPrefs.SetInt("unlockedLevel_22", 1);		
			Debug.Log("PlayerPrefs:\t\tunlockedLevel_22 = 1");
			Application.LoadLevel(levelName[22]);
		}
		
		if(levelSelect == 23){
			PlayerPrefs.SetInt("unlockedLevel_23", 1);		
			Debug.Log("PlayerPrefs:\t\tunlockedLevel_23 = 1");
			Application.LoadLevel(levelName[23]);
		}
		
		if(levelSelect == 24){
			PlayerPrefs.SetInt("unlockedLevel_24", 1);		
			Debug.Log("PlayerPrefs:\t\tunlockedLevel_24 = 1");
			Application.LoadLevel(levelName[24]);
		}
		
		if(levelSelect == 25){
			PlayerPrefs.SetInt("unlockedLevel_25", 1);		
			Debug.Log("PlayerPrefs:\t\tunlockedLevel_25 = 1");
			Application.LoadLevel(levelName[25]);
		}
		
		if(levelSelect == 26){
			PlayerPrefs.SetInt("unlockedLevel_26", 1);		
			Debug.Log("PlayerPrefs:\t\tunlockedLevel_26 = 1");
			Application.LoadLevel(levelName[26]);
		}
		
		if(levelSelect == 27){
			PlayerPrefs.SetInt("unlockedLevel_27", 1);		
			Debug.Log("PlayerPrefs:\t\tunlockedLevel_27 = 1");
			Application.LoadLevel(levelName[27]);
		}
		
		if(levelSelect == 28){
			PlayerPrefs.SetInt("unlockedLevel_28", 1);		
			Debug.Log("PlayerPrefs:\t\tunlockedLevel_28 = 1");
			Application.LoadLevel(levelName[28]);
		}
		
		if(levelSelect == 29){
			PlayerPrefs.SetInt("unlockedLevel_29", 1);		
			Debug.Log("PlayerPrefs:\t\tunlockedLevel_29 = 1");
			Application.LoadLevel(levelName[29]);
		}
		
		// 30 is the highest handled value; it writes unlockedLevel_30, the key for the menu's last
		// button, Level 30.
		if(levelSelect == 30){
			PlayerPrefs.SetInt("unlockedLevel_30", 1);		
			Debug.Log("PlayerPrefs:\t\tunlockedLevel_30 = 1");
			Application.LoadLevel(levelName[30]);
		}
	}
} 
