/*
 * Tracks the player's experience and level, saves both under the PlayerPrefs keys "exp" and
 * "level", and draws them in three GUI boxes. Start turns the slider fractions into pixel
 * rectangles and loads the saved values. ApplyExp adds experience, saves it and spawns a "+N"
 * popup. Each Update compares total experience against the characterLevelSystem thresholds and
 * raises the level, saving it. OnGUI only draws the values cached in these fields, so a level gain
 * from ApplyExp shows on screen after the next Update.
 */
using System;
using UnityEngine;

[Serializable]
[ExecuteInEditMode]
public class STK_ExperienceAndLevelSystem : MonoBehaviour
{
	/// <summary>
	/// Total accumulated experience. It is never reset on a level-up, so every threshold is
	/// compared against this running total.
	/// </summary>
	private float exp;
	/// <summary>
	/// Current level, from 0 up to 30. It is stored as a float and matched with ==, so only whole
	/// values select a level block in Update.
	/// </summary>
	private float level;
	/// <summary>
	/// Threshold of the current level minus exp, recomputed in Update. It keeps its last value when
	/// no level block matches.
	/// </summary>
	private float expToNextLevel;
	/// <summary>
	/// Total experience needed to leave each level, indexed by the current level. For example,
	/// characterLevelSystem[0] is the total needed to go from level 0 to level 1. Update reads at
	/// most the first 30 entries.
	/// </summary>
	public int[] characterLevelSystem;
	public GUISkin experienceSkin;
	public Transform expPlusGuiPrefab;
	/// <summary>
	/// Popup position passed to SpawnPts as a fraction of the screen, clamped there to 0.05 to
	/// 0.95.
	/// </summary>
	public float xLocationExpPlus;
	public float yLocationExpPlus;
	public bool testMode;
	[HideInInspector]
	public float textScaleSlider;
	/// <summary>
	/// Pixel rectangles are computed from the matching slider fractions in Start, and every frame
	/// in test mode.
	/// </summary>
	private float xpPosX;
	private float xpPosY;
	private float xpBoxWidth;
	private float xpBoxHeight;
	[HideInInspector]
	public float xpPosXslider;
	[HideInInspector]
	public float xpPosYslider;
	[HideInInspector]
	public float xpBoxWidthSlider;
	[HideInInspector]
	public float xpBoxHeightSlider;
	private float xpToLevelPosX;
	private float xpToLevelPosY;
	private float xpToLevelBoxWidth;
	private float xpToLevelBoxHeight;
	[HideInInspector]
	public float xpToLevelPosXslider;
	[HideInInspector]
	public float xpToLevelPosYslider;
	[HideInInspector]
	public float xpToLevelBoxWidthSlider;
	[HideInInspector]
	public float xpToLevelBoxHeightSlider;
	private float levelPosX;
	private float levelPosY;
	private float levelBoxWidth;
	private float levelBoxHeight;
	[HideInInspector]
	public float levelPosXslider;
	[HideInInspector]
	public float levelPosYslider;
	[HideInInspector]
	public float levelBoxWidthSlider;
	[HideInInspector]
	public float levelBoxHeightSlider;
	public virtual void Start()
	{
		// Font size follows the screen height. For example, 1080 * 0.03 = 32.4, which is cut to 32
		// by the int cast.
		experienceSkin.box.fontSize = (int)(Screen.height * textScaleSlider);
		xpBoxWidth = Screen.width * xpBoxWidthSlider;
		xpBoxHeight = Screen.height * xpBoxHeightSlider;
		xpPosX = Screen.width * xpPosXslider;
		xpPosY = Screen.height * xpPosYslider;
		xpToLevelBoxWidth = Screen.width * xpToLevelBoxWidthSlider;
		xpToLevelBoxHeight = Screen.height * xpToLevelBoxHeightSlider;
		xpToLevelPosX = Screen.width * xpToLevelPosXslider;
		xpToLevelPosY = Screen.height * xpToLevelPosYslider;
		levelBoxWidth = Screen.width * levelBoxWidthSlider;
		levelBoxHeight = Screen.height * levelBoxHeightSlider;
		levelPosX = Screen.width * levelPosXslider;
		levelPosY = Screen.height * levelPosYslider;
		// GetFloat returns 0 for a missing key, so a first run starts at level 0 with 0
		// experience.
		exp = PlayerPrefs.GetFloat("exp");
		level = PlayerPrefs.GetFloat("level");
	}

	public virtual void ApplyExp(float experience)
	{
		// Nothing is clamped here. Negative experience lowers exp but never lowers a level already
		// reached.
		exp = exp + experience;
		PlayerPrefs.SetFloat("exp", exp);
		Debug.Log("PlayerPrefs:\t\texp + " + experience);
		Debug.Log("PlayerPrefs:\t\texp = " + exp);
		// The popup always appears at the configured location, not at the source of the
		// experience.
		SpawnPts(experience, xLocationExpPlus, yLocationExpPlus);
	}

	public virtual void SpawnPts(float points, float x, float y)
	{
		// The values are viewport fractions, and the clamp keeps the popup text away from the
		// screen edges.
		x = Mathf.Clamp(x, 0.05f, 0.95f);
		y = Mathf.Clamp(y, 0.05f, 0.9f);
		Transform popup = (Transform)UnityEngine.Object.Instantiate(expPlusGuiPrefab, new Vector3(x, y, 0), Quaternion.identity);
		// The text shows the raw amount, so 25 becomes "+25" and 2.5 becomes "+2.5".
		popup.guiText.text = "+" + points.ToString();
	}

	public virtual void OnGUI()
	{
		GUI.skin = experienceSkin;
		// "F0" rounds to a whole number, so 59.6 displays as 60.
		GUI.Box(new Rect(xpToLevelPosX, xpToLevelPosY, xpToLevelBoxWidth, xpToLevelBoxHeight), "XP To Next LVL: " + expToNextLevel.ToString("F0")
		);
		GUI.Box(new Rect(xpPosX, xpPosY, xpBoxWidth, xpBoxHeight), "XP: " + exp.ToString("F0")
		);
		GUI.Box(new Rect(levelPosX, levelPosY, levelBoxWidth, levelBoxHeight), "LVL: " + level.ToString("F0")
		);
	}

	public virtual void Update()
	{
		// Recomputing the rectangles every frame lets changes to the sliders or the screen size
		// show at once. Without test mode, the sizes from Start stay fixed.
		if (testMode)
		{
			experienceSkin.box.fontSize = (int)(Screen.height * textScaleSlider);
			xpBoxWidth = Screen.width * xpBoxWidthSlider;
			xpBoxHeight = Screen.height * xpBoxHeightSlider;
			xpPosX = Screen.width * xpPosXslider;
			xpPosY = Screen.height * xpPosYslider;
			xpToLevelBoxWidth = Screen.width * xpToLevelBoxWidthSlider;
			xpToLevelBoxHeight = Screen.height * xpToLevelBoxHeightSlider;
			xpToLevelPosX = Screen.width * xpToLevelPosXslider;
			xpToLevelPosY = Screen.height * xpToLevelPosYslider;
			levelBoxWidth = Screen.width * levelBoxWidthSlider;
			levelBoxHeight = Screen.height * levelBoxHeightSlider;
			levelPosX = Screen.width * levelPosXslider;
			levelPosY = Screen.height * levelPosYslider;
		}
		// Level 0.
		if (level == 0 && !(exp < 0) && characterLevelSystem.Length > 0)
		{
			// The level 0 block is the only one that also requires exp to be non-negative. With
			// characterLevelSystem[0] = 100 and exp = 40, 60 is shown as needed. Because the test
			// is "not less than", exp = 100 is enough to reach level 1.
			expToNextLevel = characterLevelSystem[0] - exp;
			if (!(exp < characterLevelSystem[0]))
			{
				level = 1;
				PlayerPrefs.SetFloat("level", level);
				Debug.Log("PlayerPrefs:\t\tlevel = " + level);
			}
		}
		// Level 1.
		if (level == 1 && characterLevelSystem.Length >= 2)
		{
			// The blocks run in order within one Update, so one large gain can pass several levels
			// in a single frame. With thresholds [100, 250, 500] and exp 300 at level 0: level 0
			// becomes 1, level 1 becomes 2 (300 >= 250), and the level 2 block sets expToNextLevel
			// = 500 - 300 = 200.
			expToNextLevel = characterLevelSystem[1] - exp;
			// The level is saved to PlayerPrefs at each step, so a cascade writes the key once for
			// each level passed.
			if (!(exp < characterLevelSystem[1]))
			{
				level = 2;
				PlayerPrefs.SetFloat("level", level);
				Debug.Log("PlayerPrefs:\t\tlevel = " + level);
			}
		}
		// Level 2.
		if (level == 2 && characterLevelSystem.Length >= 3)
		{
			// Each block also checks the array length, so a level with no threshold entry matches
			// nothing. The level then stops rising, and expToNextLevel keeps whatever the previous
			// block set.
			expToNextLevel = characterLevelSystem[2] - exp;
			if (!(exp < characterLevelSystem[2]))
			{
				level = 3;
				PlayerPrefs.SetFloat("level", level);
				Debug.Log("PlayerPrefs:\t\tlevel = " + level);
			}
		}
		// Level 3.
		if (level == 3 && characterLevelSystem.Length >= 4)
		{
			expToNextLevel = characterLevelSystem[3] - exp;
			if (!(exp < characterLevelSystem[3]))
			{
				level = 4;
				PlayerPrefs.SetFloat("level", level);
				Debug.Log("PlayerPrefs:\t\tlevel = " + level);
			}
		}
		// Level 4.
		if (level == 4 && characterLevelSystem.Length >= 5)
		{
			expToNextLevel = characterLevelSystem[4] - exp;
			if (!(exp < characterLevelSystem[4]))
			{
				level = 5;
				PlayerPrefs.SetFloat("level", level);
				Debug.Log("PlayerPrefs:\t\tlevel = " + level);
			}
		}
		// Level 5.
		if (level == 5 && characterLevelSystem.Length >= 6)
		{
			expToNextLevel = characterLevelSystem[5] - exp;
			if (!(exp < characterLevelSystem[5]))
			{
				level = 6;
				PlayerPrefs.SetFloat("level", level);
				Debug.Log("PlayerPrefs:\t\tlevel = " + level);
			}
		}
		// Level 6.
		if (level == 6 && characterLevelSystem.Length >= 7)
		{
			expToNextLevel = characterLevelSystem[6] - exp;
			if (!(exp < characterLevelSystem[6]))
			{
				level = 7;
				PlayerPrefs.SetFloat("level", level);
				Debug.Log("PlayerPrefs:\t\tlevel = " + level);
			}
		}
		// Level 7.
		if (level == 7 && characterLevelSystem.Length >= 8)
		{
			expToNextLevel = characterLevelSystem[7] - exp;
			if (!(exp < characterLevelSystem[7]))
			{
				level = 8;
				PlayerPrefs.SetFloat("level", level);
				Debug.Log("PlayerPrefs:\t\tlevel = " + level);
			}
		}
		// Level 8.
		if (level == 8 && characterLevelSystem.Length >= 9)
		{
			expToNextLevel = characterLevelSystem[8] - exp;
			if (!(exp < characterLevelSystem[8]))
			{
				level = 9;
				PlayerPrefs.SetFloat("level", level);
				Debug.Log("PlayerPrefs:\t\tlevel = " + level);
			}
		}
		// Level 9.
		if (level == 9 && characterLevelSystem.Length >= 10)
		{
			// Every block follows the same pattern: entry [n] is the total experience needed to
			// leave level n.
			expToNextLevel = characterLevelSystem[9] - exp;
			if (!(exp < characterLevelSystem[9]))
			{
				level = 10;
				PlayerPrefs.SetFloat("level", level);
				Debug.Log("PlayerPrefs:\t\tlevel = " + level);
			}
		}
		// Level 10.
		if (level == 10 && characterLevelSystem.Length >= 11)
		{
			expToNextLevel = characterLevelSystem[10] - exp;
			if (!(exp < characterLevelSystem[10]))
			{
				level = 11;
				PlayerPrefs.SetFloat("level", level);
				Debug.Log("PlayerPrefs:\t\tlevel = " + level);
			}
		}
		// Level 11.
		if (level == 11 && characterLevelSystem.Length >= 12)
		{
			expToNextLevel = characterLevelSystem[11] - exp;
			if (!(exp < characterLevelSystem[11]))
			{
				level = 12;
				PlayerPrefs.SetFloat("level", level);
				Debug.Log("PlayerPrefs:\t\tlevel = " + level);
			}
		}
		// Level 12.
		if (level == 12 && characterLevelSystem.Length >= 13)
		{
			expToNextLevel = characterLevelSystem[12] - exp;
			if (!(exp < characterLevelSystem[12]))
			{
				level = 13;
				PlayerPrefs.SetFloat("level", level);
				Debug.Log("PlayerPrefs:\t\tlevel = " + level);
			}
		}
		// Level 13.
		if (level == 13 && characterLevelSystem.Length >= 14)
		{
			expToNextLevel = characterLevelSystem[13] - exp;
			if (!(exp < characterLevelSystem[13]))
			{
				level = 14;
				PlayerPrefs.SetFloat("level", level);
				Debug.Log("PlayerPrefs:\t\tlevel = " + level);
			}
		}
		// Level 14.
		if (level == 14 && characterLevelSystem.Length >= 15)
		{
			expToNextLevel = characterLevelSystem[14] - exp;
			if (!(exp < characterLevelSystem[14]))
			{
				level = 15;
				PlayerPrefs.SetFloat("level", level);
				Debug.Log("PlayerPrefs:\t\tlevel = " + level);
			}
		}
		// Level 15.
		if (level == 15 && characterLevelSystem.Length >= 16)
		{
			expToNextLevel = characterLevelSystem[15] - exp;
			if (!(exp < characterLevelSystem[15]))
			{
				level = 16;
				PlayerPrefs.SetFloat("level", level);
				Debug.Log("PlayerPrefs:\t\tlevel = " + level);
			}
		}
		// Level 16.
		if (level == 16 && characterLevelSystem.Length >= 17)
		{
			expToNextLevel = characterLevelSystem[16] - exp;
			if (!(exp < characterLevelSystem[16]))
			{
				level = 17;
				PlayerPrefs.SetFloat("level", level);
				Debug.Log("PlayerPrefs:\t\tlevel = " + level);
			}
		}
		// Level 17.
		if (level == 17 && characterLevelSystem.Length >= 18)
		{
			expToNextLevel = characterLevelSystem[17] - exp;
			if (!(exp < characterLevelSystem[17]))
			{
				level = 18;
				PlayerPrefs.SetFloat("level", level);
				Debug.Log("PlayerPrefs:\t\tlevel = " + level);
			}
		}
		// Level 18.
		if (level == 18 && characterLevelSystem.Length >= 19)
		{
			expToNextLevel = characterLevelSystem[18] - exp;
			if (!(exp < characterLevelSystem[18]))
			{
				level = 19;
				PlayerPrefs.SetFloat("level", level);
				Debug.Log("PlayerPrefs:\t\tlevel = " + level);
			}
		}
		// Level 19.
		if (level == 19 && characterLevelSystem.Length >= 20)
		{
			expToNextLevel = characterLevelSystem[19] - exp;
			if (!(exp < characterLevelSystem[19]))
			{
				level = 20;
				PlayerPrefs.SetFloat("level", level);
				Debug.Log("PlayerPrefs:\t\tlevel = " + level);
			}
		}
		// Level 20.
		if (level == 20 && characterLevelSystem.Length >= 21)
		{
			expToNextLevel = characterLevelSystem[20] - exp;
			if (!(exp < characterLevelSystem[20]))
			{
				level = 21;
				PlayerPrefs.SetFloat("level", level);
				Debug.Log("PlayerPrefs:\t\tlevel = " + level);
			}
		}
		// Level 21.
		if (level == 21 && characterLevelSystem.Length >= 22)
		{
			expToNextLevel = characterLevelSystem[21] - exp;
			if (!(exp < characterLevelSystem[21]))
			{
				level = 22;
				PlayerPrefs.SetFloat("level", level);
				Debug.Log("PlayerPrefs:\t\tlevel = " + level);
			}
		}
		// Level 22.
		if (level == 22 && characterLevelSystem.Length >= 23)
		{
			expToNextLevel = characterLevelSystem[22] - exp;
			if (!(exp < characterLevelSystem[22]))
			{
				level = 23;
				PlayerPrefs.SetFloat("level", level);
				Debug.Log("PlayerPrefs:\t\tlevel = " + level);
			}
		}
		// Level 23.
		if (level == 23 && characterLevelSystem.Length >= 24)
		{
			expToNextLevel = characterLevelSystem[23] - exp;
			if (!(exp < characterLevelSystem[23]))
			{
				level = 24;
				PlayerPrefs.SetFloat("level", level);
				Debug.Log("PlayerPrefs:\t\tlevel = " + level);
			}
		}
		// Level 24.
		if (level == 24 && characterLevelSystem.Length >= 25)
		{
			expToNextLevel = characterLevelSystem[24] - exp;
			if (!(exp < characterLevelSystem[24]))
			{
				level = 25;
				PlayerPrefs.SetFloat("level", level);
				Debug.Log("PlayerPrefs:\t\tlevel = " + level);
			}
		}
		// Level 25.
		if (level == 25 && characterLevelSystem.Length >= 26)
		{
			expToNextLevel = characterLevelSystem[25] - exp;
			if (!(exp < characterLevelSystem[25]))
			{
				level = 26;
				PlayerPrefs.SetFloat("level", level);
				Debug.Log("PlayerPrefs:\t\tlevel = " + level);
			}
		}
		// Level 26.
		if (level == 26 && characterLevelSystem.Length >= 27)
		{
			expToNextLevel = characterLevelSystem[26] - exp;
			if (!(exp < characterLevelSystem[26]))
			{
				level = 27;
				PlayerPrefs.SetFloat("level", level);
				Debug.Log("PlayerPrefs:\t\tlevel = " + level);
			}
		}
		// Level 27.
		if (level == 27 && characterLevelSystem.Length >= 28)
		{
			expToNextLevel = characterLevelSystem[27] - exp;
			if (!(exp < characterLevelSystem[27]))
			{
				level = 28;
				PlayerPrefs.SetFloat("level", level);
				Debug.Log("PlayerPrefs:\t\tlevel = " + level);
			}
		}
		// Level 28.
		if (level == 28 && characterLevelSystem.Length >= 29)
		{
			expToNextLevel = characterLevelSystem[28] - exp;
			if (!(exp < characterLevelSystem[28]))
			{
				level = 29;
				PlayerPrefs.SetFloat("level", level);
				Debug.Log("PlayerPrefs:\t\tlevel = " + level);
			}
		}
		// Level 29.
		if (level == 29 && characterLevelSystem.Length >= 30)
		{
			// This is the last threshold read. Reaching level 30 ends the chain, and the check
			// after it pins expToNextLevel to 0 even if more array entries exist.
			expToNextLevel = characterLevelSystem[29] - exp;
			if (!(exp < characterLevelSystem[29]))
			{
				level = 30;
				PlayerPrefs.SetFloat("level", level);
				Debug.Log("PlayerPrefs:\t\tlevel = " + level);
			}
		}
		// Hard Maximum Character LEvel = 30.
		if (level == 30)
			expToNextLevel = 0;
	}
}
