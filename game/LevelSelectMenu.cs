/*
 * Shows a scrolling three-column grid of thirty level buttons inside a GUI window and loads the
 * chosen scene, refusing levels whose PlayerPrefs unlock flag is not set. Awake derives every size
 * from the screen once. OnGUI draws the window through the LevelSelectWindow callback, and
 * LoadLevel hides the menu by clearing notLoading before it loads. Update drives touch scrolling
 * by writing scrollPosition directly, including a decaying fling after release, and the next GUI
 * pass hands that position to BeginScrollView.
 */
using System;
using UnityEngine;

[Serializable]
[ExecuteInEditMode()]
public class LevelSelectMenu : MonoBehaviour
{
	public  string scrollViewHeaderText;
	public  GUISkin levelSelectSkin;
	public  GUITexture loadingTexture;
	public  GUIText loadingText;
	float scrollWindowPosX = 0.0f;
	float scrollWindowPosY = 0.0f;
	float scrollButtonWidth = 0.0f;
	float scrollButtonHeight = 0.0f;
	/// <summary>
	/// Row under the current press, or -1 for none; moving, cancelling, leaving the list or having
	/// other than one touch resets it to -1.
	/// </summary>
	int selected = -1;
	/// <summary>
	/// Fling state: scrollVelocity is in pixels per second, set on release, and decays to zero over
	/// inertiaDuration seconds counted from timeTouchPhaseEnded.
	/// </summary>
	float scrollVelocity = 0.0f;
	float timeTouchPhaseEnded = 0.0f;
	float previousDelta = 0.0f;
	float inertiaDuration = 0.75f;
	Vector2 scrollPosition;
	Rect scrollWindowRect;
	/// <summary>
	/// Gates all drawing in OnGUI; LoadLevel clears it so the menu disappears while the loading
	/// texture and text show.
	/// </summary>
	bool notLoading = false;
	int unlockLevel = 0;
	int levelNumber = 0;
	/// <summary>
	/// When true, LoadLevel skips every PlayerPrefs check.
	/// </summary>
	public bool unlockAllLevels = false;
	/// <summary>
	/// Scene names indexed by levelNumber 0 to 29, so every button needs an entry here to load.
	/// </summary>
	public  string[] levelName;

	
	/// <summary>
	/// Computed once, not on resize: on a 1000×800 screen the window is (100,160,800,560), the
	/// scroll area 800 by 515.2, buttons 200 by 104, and the font 800/14 = 57 by integer division.
	/// </summary>
	public virtual void  Awake()
	{
		notLoading = true;
		// The loading overlay stays hidden until LoadLevel turns it on.
		loadingTexture.enabled = false;
		loadingText.enabled = false;
		scrollButtonWidth = (Screen.width) * 0.2f;
		scrollButtonHeight = (Screen.height) * 0.13f;
		scrollWindowRect = new Rect ((Screen.width) * 0.1f , (Screen.height) * 0.2f , (Screen.width) * 0.8f , (Screen.height) * 0.7f);
		scrollWindowPosX = scrollWindowRect.width;
		scrollWindowPosY = scrollWindowRect.height *	0.92f;
		levelSelectSkin.button.fontSize = Screen.height / 14;
		levelSelectSkin.verticalScrollbar.fixedWidth = (Screen.width) * 0.08f;
		levelSelectSkin.verticalScrollbarThumb.fixedWidth = (Screen.width) * 0.08f;
	}
	
	public virtual void  Update()
	{
			// With no touch or several touches, any press is dropped and a pending fling keeps
			// moving the list.
			if( Input.touchCount != 1)
			{
				selected = -1;
				if (scrollVelocity != 0.0f)
				{
					// t is the fraction of inertiaDuration elapsed since release; Lerp clamps it,
					// so 0.375 s after release with the default 0.75 s the list moves at half the
					// release velocity, and from 0.75 s on at zero.
					float t = Time.time;
					
					t -= timeTouchPhaseEnded;
					t /= inertiaDuration;
					
					float v = Mathf.Lerp(scrollVelocity , 0 , t);
					scrollPosition.y += v * Time.deltaTime;
					
					// The velocity is zeroed when t reaches 1, where the lerp reaches zero.
					if (t>= 1.0f)
						scrollVelocity = 0.0f;
				}
			}
			else
			{
				Touch touch = Input.touches[0];
				bool isInside = IsTouchInsideList(touch.position);
				// The branches are checked in order, so a Began, Moved or Ended outside the list
				// falls into the second branch and only resets state; a release outside the list
				// therefore starts no fling.
				if(touch.phase == TouchPhase.Began &&	isInside)
				{
					// A new press inside the list stops any running fling.
					selected	= TouchToRowIndex(touch.position);
					previousDelta = 0;
					scrollVelocity =	0;
				}
				else if(touch.phase == TouchPhase.Canceled || !isInside)
				{
					selected =	-1;
					previousDelta	= 0;
				}
				else if(touch.phase == TouchPhase.Moved && isInside)
				{
					selected = -1;
					previousDelta = touch.deltaPosition.y;
					// Adding the upward-positive touch delta to the downward-growing scroll offset
					// makes the content follow the finger.
					scrollPosition.y += touch.deltaPosition.y;
				}
				else if(touch.phase == TouchPhase.Ended)
				{
					if( isInside)
						if(selected > -1)
							Debug.Log("Player selected row " + selected);
						else
						{
							// Fling speed is the last frame's movement over its duration: 12 px in
							// 0.016 s gives 750 px/s.
							scrollVelocity = touch.deltaPosition.y / touch.deltaTime;
							// Starts the inertia clock read by the no-touch branch.
							timeTouchPhaseEnded = Time.time;
						}
				}
			}
	}
	
	public virtual void  OnGUI()
	{
		if(notLoading == true)
		{
			GUI.skin = levelSelectSkin;
			// Returns to scene index 0 from a button across the top-right 15% of the screen.
			if (GUI.Button(new Rect ((Screen.width) * 0.85f, 0, (Screen.width) * 0.15f , (Screen.height) * 0.11f), "Menu"))
	        {
				Application.LoadLevel(0);
	        }
			
			// Window id 0; its contents are drawn by LevelSelectWindow on each GUI pass.
			GUI.Window (0, scrollWindowRect, LevelSelectWindow, scrollViewHeaderText);
		}
	}
	
	public virtual void  LevelSelectWindow( int windowID)
	{
		GUI.skin = levelSelectSkin;
		// The view starts 8% of the window height below its top, leaving room for the title, and
		// is 2% of that height shorter than scrollWindowPosY; the content is ten button rows tall,
		// which sets how far the list can scroll. BeginScrollView returns the position after its
		// own scrollbar input, so Update's touch scrolling and scrollbar dragging share this
		// field.
		scrollPosition = GUI.BeginScrollView(new Rect(0, scrollWindowRect.height * 0.08f, scrollWindowPosX, scrollWindowPosY - scrollWindowRect.height * 0.02f), scrollPosition, new Rect(0, 0, 0, scrollButtonHeight * 10), false, false);
		// Three columns at 2%, 26% and 50% of screen width, ten rows each at multiples of
		// scrollButtonHeight; the button labelled Level n sets levelNumber to n - 1 before
		// LoadLevel.
		if (GUI.Button(new Rect ((Screen.width) * 0.02f, 0, scrollButtonWidth , scrollButtonHeight), "Level 1"))
		{
			levelNumber = 0;
			LoadLevel();
		}
		
		if (GUI.Button(new Rect ((Screen.width) * 0.02f, scrollButtonHeight, scrollButtonWidth , scrollButtonHeight), "Level 2"))
		{
			levelNumber = 1;
			LoadLevel();
		}
        
        if (GUI.Button(new Rect ((Screen.width) * 0.02f, scrollButtonHeight * 2, scrollButtonWidth , scrollButtonHeight), "Level 3"))
		{
			levelNumber = 2;
			LoadLevel();
		}
		
		if (GUI.Button(new Rect ((Screen.width) * 0.02f, scrollButtonHeight * 3, scrollButtonWidth , scrollButtonHeight), "Level 4"))
		{
			levelNumber = 3;
			LoadLevel();
		}
		
		if (GUI.Button(new Rect ((Screen.width) * 0.02f, scrollButtonHeight * 4, scrollButtonWidth , scrollButtonHeight), "Level 5"))
		{
			levelNumber = 4;
			LoadLevel();
		}
        
        if (GUI.Button(new Rect ((Screen.width) * 0.02f, scrollButtonHeight * 5, scrollButtonWidth , scrollButtonHeight), "Level 6"))
		{
			levelNumber = 5;
			LoadLevel();
		}
		
		if (GUI.Button(new Rect ((Screen.width) * 0.02f, scrollButtonHeight * 6, scrollButtonWidth , scrollButtonHeight), "Level 7"))
		{
			levelNumber = 6;
            LoadLevel();
		}
		
		if (GUI.Button(new Rect ((Screen.width) * 0.02f, scrollButtonHeight * 7, scrollButtonWidth , scrollButtonHeight), "Level 8"))
		{
			levelNumber = 7;            
			LoadLevel();
		}
		
		if (GUI.Button(new Rect ((Screen.width) * 0.02f, scrollButtonHeight * 8, scrollButtonWidth , scrollButtonHeight), "Level 9"))
		{
			levelNumber = 8;            
			LoadLevel();
		}
		
		if (GUI.Button(new Rect ((Screen.width) * 0.02f, scrollButtonHeight * 9, scrollButtonWidth , scrollButtonHeight), "Level 10"))
		{
			levelNumber = 9;
			LoadLevel();
		}
		
		if (GUI.Button(new Rect ((Screen.width) * 0.26f, 0, scrollButtonWidth , scrollButtonHeight), "Level 11"))
		{
			levelNumber = 10;            
			LoadLevel();
		}
		
		if (GUI.Button(new Rect ((Screen.width) * 0.26f, scrollButtonHeight, scrollButtonWidth , scrollButtonHeight), "Level 12"))
		{
			levelNumber = 11;            
			LoadLevel();
		}
		
		if (GUI.Button(new Rect ((Screen.width) * 0.26f, scrollButtonHeight * 2, scrollButtonWidth , scrollButtonHeight), "Level 13"))
		{
			levelNumber = 12;            
			LoadLevel();
		}
		
		if (GUI.Button(new Rect ((Screen.width) * 0.26f, scrollButtonHeight * 3, scrollButtonWidth , scrollButtonHeight), "Level 14"))
		{
			levelNumber = 13;
			LoadLevel();
		}
		
		if (GUI.Button(new Rect ((Screen.width) * 0.26f, scrollButtonHeight * 4, scrollButtonWidth , scrollButtonHeight), "Level 15"))
		{
			levelNumber = 14;
			LoadLevel();
		}
		
		if (GUI.Button(new Rect ((Screen.width) * 0.26f, scrollButtonHeight * 5, scrollButtonWidth , scrollButtonHeight), "Level 16"))
		{
			levelNumber = 15;
			LoadLevel();
		}
		
		if (GUI.Button(new Rect ((Screen.width) * 0.26f, scrollButtonHeight * 6, scrollButtonWidth , scrollButtonHeight), "Level 17"))
		{
			levelNumber = 16;
			LoadLevel();
		}
		
		if (GUI.Button(new Rect ((Screen.width) * 0.26f, scrollButtonHeight * 7, scrollButtonWidth , scrollButtonHeight), "Level 18"))
		{
			levelNumber = 17;
			LoadLevel();
		}
		
		if (GUI.Button(new Rect ((Screen.width) * 0.26f, scrollButtonHeight * 8, scrollButtonWidth , scrollButtonHeight), "Level 19"))
		{
			levelNumber = 18;
			LoadLevel();
		}
		
		if (GUI.Button(new Rect ((Screen.width) * 0.26f, scrollButtonHeight * 9, scrollButtonWidth , scrollButtonHeight), "Level 20"))
		{
			levelNumber = 19;
			LoadLevel();
		}
		
		if (GUI.Button(new Rect ((Screen.width) * 0.5f, 0, scrollButtonWidth , scrollButtonHeight), "Level 21"))
		{
			levelNumber = 20;
			LoadLevel();
		}
		
		if (GUI.Button(new Rect ((Screen.width) * 0.5f, scrollButtonHeight, scrollButtonWidth , scrollButtonHeight), "Level 22"))
		{
			levelNumber = 21;
			LoadLevel();
		}
		
		if (GUI.Button(new Rect ((Screen.width) * 0.5f, scrollButtonHeight * 2, scrollButtonWidth , scrollButtonHeight), "Level 23"))
		{
			levelNumber = 22;
			LoadLevel();
		}
		
		if (GUI.Button(new Rect ((Screen.width) * 0.5f, scrollButtonHeight * 3, scrollButtonWidth , scrollButtonHeight), "Level 24"))
		{
			levelNumber = 23;
			LoadLevel();
		}
		
		if (GUI.Button(new Rect ((Screen.width) * 0.5f, scrollButtonHeight * 4, scrollButtonWidth , scrollButtonHeight), "Level 25"))
		{
			levelNumber = 24;
			LoadLevel();
		}
		
		if (GUI.Button(new Rect ((Screen.width) * 0.5f, scrollButtonHeight * 5, scrollButtonWidth , scrollButtonHeight), "Level 26"))
		{
			levelNumber = 25;
			LoadLevel();
		}
		
		if (GUI.Button(new Rect ((Screen.width) * 0.5f, scrollButtonHeight * 6, scrollButtonWidth , scrollButtonHeight), "Level 27"))
		{
			levelNumber = 26;
			LoadLevel();
		}
		
		if (GUI.Button(new Rect ((Screen.width) * 0.5f, scrollButtonHeight * 7, scrollButtonWidth , scrollButtonHeight), "Level 28"))
		{
			levelNumber = 27;
			LoadLevel();
		}
		
		if (GUI.Button(new Rect ((Screen.width) * 0.5f, scrollButtonHeight * 8, scrollButtonWidth , scrollButtonHeight), "Level 29"))
		{
			levelNumber = 28;
			LoadLevel();
		}
		
		if (GUI.Button(new Rect ((Screen.width) * 0.5f, scrollButtonHeight * 9, scrollButtonWidth , scrollButtonHeight), "Level 30"))
		{
			levelNumber = 29;
			LoadLevel();
		}

		// Closes the scroll view opened above; the two calls must stay paired.
		GUI.EndScrollView();
	}
	
	/// <summary>
	/// Level index 0 always loads; any other index needs PlayerPrefs key unlockedLevel_ plus its
	/// one-based number set to 1, so the Level 5 button (levelNumber 4) checks unlockedLevel_5.
	/// unlockAllLevels bypasses both cases.
	/// </summary>
	public virtual void  LoadLevel()
	{
		if(unlockAllLevels != true)
		{
			if(levelNumber != 0)
			{
				unlockLevel = levelNumber + 1;
				if(PlayerPrefs.GetInt("unlockedLevel_" + unlockLevel, 0) == 1)
				{
					loadingTexture.enabled = true;
					loadingText.enabled = true;
					// With the menu no longer drawn, no further button can be pressed while the
					// scene loads.
					notLoading = false;
					Application.LoadLevel(levelName[levelNumber]);
				}
				else
					Debug.Log("This level is locked: Level " + unlockLevel + "\nPlayerPrefs location: unlockedLevel_" + (levelNumber + 1));
			}
			else
			{
				loadingTexture.enabled = true;
				loadingText.enabled = true;
				notLoading = false;
				Application.LoadLevel(levelName[levelNumber]);
			}			
		}
		else
		{
			loadingTexture.enabled = true;
			loadingText.enabled = true;
			notLoading = false;
			Application.LoadLevel(levelName[levelNumber]);
		}
	}

	public virtual int TouchToRowIndex(Vector2 touchPos)
	{
		int touchRowIndex = -1;
		// Touch y counts up from the screen bottom while GUI y counts down, hence the flip.
		float clickPosY = Screen.height - touchPos.y;
		
		clickPosY += scrollPosition.y;
		clickPosY -= scrollWindowPosY;

		return touchRowIndex;
	}
	
	/// <summary>
	/// Tests a touch against the scroll area: the window's position offset down by 8% of its
	/// height, sized like the scroll area. On 1000×800 that is (100, 204.8, 800, 515.2), and a
	/// touch at (500, 300) becomes (500, 500), inside.
	/// </summary>
	public virtual bool IsTouchInsideList(Vector2 touchPos)
	{
		Vector2 inputPos = new Vector2 (touchPos.x , Screen.height - touchPos.y);
		Rect scrollListRect = new Rect(scrollWindowRect.x , scrollWindowRect.height * 0.08f + scrollWindowRect.y, scrollWindowPosX , scrollWindowPosY);
		return scrollListRect.Contains(inputPos);
	}
}
