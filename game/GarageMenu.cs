/// <summary>
/// Runs the garage screen's immediate-mode GUI. Three main buttons either open a race browser drawn
/// here or hand control to the vehicleSelect and buyVehicle objects through SendMessage. Start
/// restores the saved vehicle and computes an on-screen and an off-screen coordinate for each
/// sliding element. The Races button snaps those elements off-screen and sets expandingWindow,
/// after which Update eases them toward their on-screen values every frame. Update also reads which
/// raceNumber flag is set and loads that race's picture, name, stars and best time, which OnGUI
/// then draws. canSelect hides the main buttons while a sub-menu is open, and Back clears the mode
/// flag and calls EnableSelection to restore them.
/// </summary>
[System.Serializable]
[UnityEngine.ExecuteInEditMode]
public class GarageMenu : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject vehicleSelect;
	public UnityEngine.GameObject buyVehicle;
	public UnityEngine.GameObject inventory;
	public UnityEngine.AudioClip[] audioClips;
	/// <summary>
	/// Scene objects for each vehicle. Start shows only the one whose index is saved under
	/// "_playerVehicle", so that saved index must be within this array.
	/// </summary>
	public UnityEngine.GameObject[] _vehicles;
	/// <summary>
	/// One flag per race, and only one is meant to be true. Update tests indices 0 through 9 every
	/// frame, so this array needs at least ten entries. raceNames and levelTextures are read only
	/// at the index whose flag is set.
	/// </summary>
	public bool[] raceNumber;
	public string[] raceNames;
	public UnityEngine.Texture[] levelTextures;
	public UnityEngine.GUIText loadingText;
	public UnityEngine.GUITexture loadingTexture;
	/// <summary>
	/// True while the three main buttons are shown. Any of them clears it when it opens a sub-menu,
	/// and EnableSelection sets it again.
	/// </summary>
	private bool canSelect;
	/// <summary>
	/// Pixel layout of the Garage button, filled in by CalculateScale from the matching slider
	/// fractions.
	/// </summary>
	private float playPosX;
	private float playPosY;
	private float playBoxWidth;
	private float playBoxHeight;
	[UnityEngine.HideInInspector]
	public float textScaleSlider;
	[UnityEngine.HideInInspector]
	public float playPosXslider;
	[UnityEngine.HideInInspector]
	public float playPosYslider;
	[UnityEngine.HideInInspector]
	public float playBoxWidthSlider;
	[UnityEngine.HideInInspector]
	public float playBoxHeightSlider;
	/// <summary>
	/// Pixel layout of the Store button, filled in by CalculateScale.
	/// </summary>
	private float levelSelectPosX;
	private float levelSelectPosY;
	private float levelSelectBoxWidth;
	private float levelSelectBoxHeight;
	[UnityEngine.HideInInspector]
	public float levelSelectPosXslider;
	[UnityEngine.HideInInspector]
	public float levelSelectPosYslider;
	[UnityEngine.HideInInspector]
	public float levelSelectBoxWidthSlider;
	[UnityEngine.HideInInspector]
	public float levelSelectBoxHeightSlider;
	/// <summary>
	/// Pixel layout of the Races button, filled in by CalculateScale.
	/// </summary>
	private float racePosX;
	private float racePosY;
	private float raceBoxWidth;
	private float raceBoxHeight;
	[UnityEngine.HideInInspector]
	public float racePosXslider;
	[UnityEngine.HideInInspector]
	public float racePosYslider;
	[UnityEngine.HideInInspector]
	public float raceBoxWidthSlider;
	[UnityEngine.HideInInspector]
	public float raceBoxHeightSlider;
	public UnityEngine.GUISkin backButtonSkin;
	public UnityEngine.GUIStyle infoBoxStyle;
	public UnityEngine.GUIStyle arrowBoxStyle;
	public UnityEngine.GUIStyle statsFrameStyle;
	public UnityEngine.GUIStyle ribbonStyle;
	public UnityEngine.GUIStyle bestTimeStyle;
	public UnityEngine.GUIStyle starStyle;
	public UnityEngine.GUIStyle levelPictureStyle;
	public UnityEngine.GUIStyle buttonStyle;
	public UnityEngine.GUIStyle backgroundStyle;
	public UnityEngine.GUIStyle topBannerStyle;
	public UnityEngine.GUIStyle bottomBannerStyle;
	public UnityEngine.GUIStyle rightArrowStyle;
	public UnityEngine.GUIStyle leftArrowStyle;
	public bool enableBackButton;
	/// <summary>
	/// Stars earned on the shown race, read from PlayerPrefs. OnGUI draws up to three star labels
	/// from this value.
	/// </summary>
	private int starCount;
	private bool enableRaceSelection;
	private bool enableGarageSelection;
	private bool enableStoreSelection;
	private int _currentVehicle;
	/// <summary>
	/// 999 is the PlayerPrefs default and means no time was saved. Update appends the number to the
	/// text only when the value differs from it.
	/// </summary>
	private float bestTime;
	private string bestTimeString;
	/// <summary>
	/// Shown in the race panel and also passed to Application.LoadLevel, so each raceNames entry
	/// must be the name of a scene the build can load.
	/// </summary>
	private string raceName;
	public bool testMode;
	public float smooth;
	/// <summary>
	/// While true, Update eases every animated position toward its _On value. The Races button sets
	/// it, and nothing in this class clears it.
	/// </summary>
	public bool expandingWindow;
	/// <summary>
	/// Each animated element has a current value and two targets. _On is its on-screen coordinate,
	/// and _Off is the same coordinate moved one full screen width or height away. Start computes
	/// both from the current screen size.
	/// </summary>
	public float detailsPosition;
	public float detailsPosition_Off;
	public float detailsPosition_On;
	public float arrowPosition;
	public float arrowPosition_Off;
	public float arrowPosition_On;
	public float arrowLeftPosition;
	public float arrowLeftPosition_Off;
	public float arrowLeftPosition_On;
	public float racePosition;
	public float racePosition_Off;
	public float racePosition_On;
	public float race1Position;
	public float race1Position_Off;
	public float race1Position_On;
	public float race2Position;
	public float race2Position_Off;
	public float race2Position_On;
	public float raceBPosition;
	public float raceBPosition_Off;
	public float raceBPosition_On;
	public float textPosition;
	public float textPosition_Off;
	public float textPosition_On;
	public float text1Position;
	public float text1Position_Off;
	public float text1Position_On;
	public float starPosition;
	public float starPosition_Off;
	public float starPosition_On;
	public UnityEngine.GUIStyle raceBoxStyle;
	/// <summary>
	/// Alpha of bestTimeStyle's text colour. The Races button resets it to 0, and Update raises it.
	/// </summary>
	public float alphaTextFade;
	/// <summary>
	/// Sets the default properties
	/// </summary>
	public GarageMenu()
	{
		this.canSelect = true;
	}
	/// <summary>
	/// Restores the saved vehicle, sizes fonts from screen height, lays out the buttons and
	/// computes the slide targets. Example at 1280x720: race1Position_On is 720 * 0.29 = 208.8 and
	/// race1Position_Off is 720 + 208.8 = 928.8, one screen lower, so the frame starts hidden.
	/// </summary>
	public virtual void  Start()
	{
		// Returns 0 when the key was never saved. The value is used as an array index with no
		// range check.
		this._currentVehicle = UnityEngine.PlayerPrefs.GetInt("_playerVehicle", 0);
		var i = 0;
		// Every vehicle is hidden first so that only the saved one ends up active.
		while (i < this._vehicles.Length)
		{
			this._vehicles[i].SetActive(false);
			i++;
		}
		this._vehicles[this._currentVehicle].SetActive(true);
		// Font sizes scale with screen height. At 720 pixels this gives 720 / 26 = 27 by integer
		// division, and 720 * 0.06 = 43.2, truncated to 43.
		this.bestTimeStyle.fontSize = UnityEngine.Screen.height / 26;
		this.backButtonSkin.button.fontSize = (int)(UnityEngine.Screen.height * 0.06F);
		this.CalculateScale();
		this.canSelect = true;
		this.loadingText.enabled = false;
		this.loadingTexture.enabled = false;
		// timeScale carries over between scenes. A scene loaded while paused would otherwise keep
		// timeScale 0, which freezes Time.deltaTime and with it the Lerp animations in Update.
		UnityEngine.Time.timeScale = 1F;
		// This replaces the size CalculateScale just set from textScaleSlider. At 720 pixels it is
		// 36.
		this.buttonStyle.fontSize = (int)(UnityEngine.Screen.height * 0.05F);
		// The details panel slides in from the left. Its hidden x is one screen width to the left
		// of 0.
		this.detailsPosition_Off = -UnityEngine.Screen.width;
		this.detailsPosition_On = 0;
		this.detailsPosition = this.detailsPosition_Off;
		// Vertical elements start one screen height below their shown y, so they slide upward into
		// place.
		this.arrowPosition_Off = UnityEngine.Screen.height;
		this.arrowPosition_On = 0;
		this.arrowPosition = this.arrowPosition_Off;
		this.arrowLeftPosition_Off = (UnityEngine.Screen.height * 0.79F) + UnityEngine.Screen.height;
		this.arrowLeftPosition_On = UnityEngine.Screen.height * 0.79F;
		this.arrowLeftPosition = this.arrowLeftPosition_Off;
		this.racePosition_Off = UnityEngine.Screen.height;
		this.racePosition_On = 0;
		this.racePosition = this.racePosition_Off;
		this.race1Position_Off = UnityEngine.Screen.height + (UnityEngine.Screen.height * 0.29F);
		this.race1Position_On = UnityEngine.Screen.height * 0.29F;
		this.race1Position = this.race1Position_Off;
		this.race2Position_Off = UnityEngine.Screen.height + (UnityEngine.Screen.height * 0.33F);
		this.race2Position_On = UnityEngine.Screen.height * 0.33F;
		this.race2Position = this.race2Position_Off;
		this.raceBPosition_Off = UnityEngine.Screen.height + (UnityEngine.Screen.height * 0.615F);
		this.raceBPosition_On = UnityEngine.Screen.height * 0.615F;
		this.raceBPosition = this.raceBPosition_Off;
		// Text labels sit at 3% of screen width when shown and one full width further left when
		// hidden.
		this.textPosition_Off = (-UnityEngine.Screen.width) + (UnityEngine.Screen.width * 0.03F);
		this.textPosition_On = UnityEngine.Screen.width * 0.03F;
		this.textPosition = this.textPosition_Off;
		this.text1Position_Off = (-UnityEngine.Screen.width) + (UnityEngine.Screen.width * 0.03F);
		this.text1Position_On = UnityEngine.Screen.width * 0.03F;
		this.text1Position = this.text1Position_Off;
		this.starPosition_Off = UnityEngine.Screen.height + (UnityEngine.Screen.height * 0.24F);
		this.starPosition_On = UnityEngine.Screen.height * 0.24F;
		this.starPosition = this.racePosition_Off;
	}
	/// <summary>
	/// Runs every frame, and in the editor too because of ExecuteInEditMode. It can recompute the
	/// layout, eases the animated panels, and refreshes the selected race's details from
	/// PlayerPrefs.
	/// </summary>
	public virtual void  Update()
	{
		// testMode reapplies the slider fractions every frame, so changes to them or to the screen
		// size show without a restart.
		if (this.testMode)
		{
			this.CalculateScale();
		}
		if (this.expandingWindow)
		{
			// Mathf.Lerp with t = smooth * deltaTime moves each value a fixed share of its
			// remaining distance per frame, so it closes in without overshoot. Lerp clamps t at 1.
			// Example: smooth 5 at 50 fps gives t = 0.1, so at 1280 pixels wide detailsPosition
			// runs -1280, -1152, -1036.8 and onward toward 0.
			this.detailsPosition = UnityEngine.Mathf.Lerp(this.detailsPosition, this.detailsPosition_On, this.smooth * UnityEngine.Time.deltaTime);
			// The arrows use smooth / 1.2 and the select button smooth / 1.4, so they arrive after
			// the other elements.
			this.arrowPosition = UnityEngine.Mathf.Lerp(this.arrowPosition, this.arrowPosition_On, (this.smooth / 1.2F) * UnityEngine.Time.deltaTime);
			this.arrowLeftPosition = UnityEngine.Mathf.Lerp(this.arrowLeftPosition, this.arrowLeftPosition_On, (this.smooth / 1.2F) * UnityEngine.Time.deltaTime);
			this.racePosition = UnityEngine.Mathf.Lerp(this.racePosition, this.racePosition_On, this.smooth * UnityEngine.Time.deltaTime);
			this.race1Position = UnityEngine.Mathf.Lerp(this.race1Position, this.race1Position_On, this.smooth * UnityEngine.Time.deltaTime);
			this.race2Position = UnityEngine.Mathf.Lerp(this.race2Position, this.race2Position_On, this.smooth * UnityEngine.Time.deltaTime);
			this.raceBPosition = UnityEngine.Mathf.Lerp(this.raceBPosition, this.raceBPosition_On, (this.smooth / 1.4F) * UnityEngine.Time.deltaTime);
			this.textPosition = UnityEngine.Mathf.Lerp(this.textPosition, this.textPosition_On, this.smooth * UnityEngine.Time.deltaTime);
			this.text1Position = UnityEngine.Mathf.Lerp(this.text1Position, this.text1Position_On, this.smooth * UnityEngine.Time.deltaTime);
			this.starPosition = UnityEngine.Mathf.Lerp(this.starPosition, this.starPosition_On, this.smooth * UnityEngine.Time.deltaTime);
			// The fade step is counted per frame, not per second. Starting from 0 it needs about
			// 200 frames to pass 0.995, after which the alpha stops changing.
			if (!(this.alphaTextFade > 0.995F))
			{
				this.alphaTextFade += 0.005F;
				// Color is a struct, so it is copied out, changed and assigned back. Setting .a
				// directly on the property would not compile.
				var textColor = this.bestTimeStyle.normal.textColor;
				textColor.a = this.alphaTextFade;
				this.bestTimeStyle.normal.textColor = textColor;
			}
		}
		// Holding Escape on this screen quits the application.
		if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.Escape))
		{
			UnityEngine.Application.Quit();
		}
		// Each block writes the same fields, so if several flags were set the highest index would
		// win. While no flag is set, the race fields keep their last values.
		if (this.raceNumber[0])
		{
			this.levelPictureStyle.normal.background = (UnityEngine.Texture2D)this.levelTextures[0];
			this.raceName = this.raceNames[0];
			// Keys are built from the race index, such as "starCount0" and "bestTime0". A missing
			// key gives 0 stars and the 999 no-time value.
			this.starCount = UnityEngine.PlayerPrefs.GetInt("starCount0", 0);
			this.bestTime = UnityEngine.PlayerPrefs.GetFloat("bestTime0", 999);
			this.bestTimeString = "Best Time: ";
			// Example: a saved 83.45678 becomes "Best Time: ", a line break, then "83.457",
			// formatted to three decimals.
			if (this.bestTime != 999)
			{
				this.bestTimeString = "Best Time: \n" + this.bestTime.ToString("F3");
			}
		}
		if (this.raceNumber[1])
		{
			this.levelPictureStyle.normal.background = (UnityEngine.Texture2D)this.levelTextures[1];
			this.raceName = this.raceNames[1];
			this.starCount = UnityEngine.PlayerPrefs.GetInt("starCount1", 0);
			this.bestTime = UnityEngine.PlayerPrefs.GetFloat("bestTime1", 999);
			this.bestTimeString = "Best Time: ";
			if (this.bestTime != 999)
			{
				this.bestTimeString = "Best Time: \n" + this.bestTime.ToString("F3");
			}
		}
		if (this.raceNumber[2])
		{
			this.levelPictureStyle.normal.background = (UnityEngine.Texture2D)this.levelTextures[2];
			this.raceName = this.raceNames[2];
			this.starCount = UnityEngine.PlayerPrefs.GetInt("starCount2", 0);
			this.bestTime = UnityEngine.PlayerPrefs.GetFloat("bestTime2", 999);
			this.bestTimeString = "Best Time: ";
			if (this.bestTime != 999)
			{
				this.bestTimeString = "Best Time: \n" + this.bestTime.ToString("F3");
			}
		}
		if (this.raceNumber[3])
		{
			this.levelPictureStyle.normal.background = (UnityEngine.Texture2D)this.levelTextures[3];
			this.raceName = this.raceNames[3];
			this.starCount = UnityEngine.PlayerPrefs.GetInt("starCount3", 0);
			this.bestTime = UnityEngine.PlayerPrefs.GetFloat("bestTime3", 999);
			this.bestTimeString = "Best Time: ";
			if (this.bestTime != 999)
			{
				// From index 3 onward the time stays on the same line, as in "Best Time: 83.457".
				this.bestTimeString = "Best Time: " + this.bestTime.ToString("F3");
			}
		}
		if (this.raceNumber[4])
		{
			this.levelPictureStyle.normal.background = (UnityEngine.Texture2D)this.levelTextures[4];
			this.raceName = this.raceNames[4];
			this.starCount = UnityEngine.PlayerPrefs.GetInt("starCount4", 0);
			this.bestTime = UnityEngine.PlayerPrefs.GetFloat("bestTime4", 999);
			this.bestTimeString = "Best Time: ";
			if (this.bestTime != 999)
			{
				this.bestTimeString = "Best Time: " + this.bestTime.ToString("F3");
			}
		}
		if (this.raceNumber[5])
		{
			this.levelPictureStyle.normal.background = (UnityEngine.Texture2D)this.levelTextures[5];
			this.raceName = this.raceNames[5];
			this.starCount = UnityEngine.PlayerPrefs.GetInt("starCount5", 0);
			this.bestTime = UnityEngine.PlayerPrefs.GetFloat("bestTime5", 999);
			this.bestTimeString = "Best Time: ";
			if (this.bestTime != 999)
			{
				this.bestTimeString = "Best Time: " + this.bestTime.ToString("F3");
			}
		}
		if (this.raceNumber[6])
		{
			this.levelPictureStyle.normal.background = (UnityEngine.Texture2D)this.levelTextures[6];
			this.raceName = this.raceNames[6];
			this.starCount = UnityEngine.PlayerPrefs.GetInt("starCount6", 0);
			this.bestTime = UnityEngine.PlayerPrefs.GetFloat("bestTime6", 999);
			this.bestTimeString = "Best Time: ";
			if (this.bestTime != 999)
			{
				this.bestTimeString = "Best Time: " + this.bestTime.ToString("F3");
			}
		}
		if (this.raceNumber[7])
		{
			this.levelPictureStyle.normal.background = (UnityEngine.Texture2D)this.levelTextures[7];
			this.raceName = this.raceNames[7];
			this.starCount = UnityEngine.PlayerPrefs.GetInt("starCount7", 0);
			this.bestTime = UnityEngine.PlayerPrefs.GetFloat("bestTime7", 999);
			this.bestTimeString = "Best Time: ";
			if (this.bestTime != 999)
			{
				this.bestTimeString = "Best Time: " + this.bestTime.ToString("F3");
			}
		}
		if (this.raceNumber[8])
		{
			this.levelPictureStyle.normal.background = (UnityEngine.Texture2D)this.levelTextures[8];
			this.raceName = this.raceNames[8];
			this.starCount = UnityEngine.PlayerPrefs.GetInt("starCount8", 0);
			this.bestTime = UnityEngine.PlayerPrefs.GetFloat("bestTime8", 999);
			this.bestTimeString = "Best Time: ";
			if (this.bestTime != 999)
			{
				this.bestTimeString = "Best Time: " + this.bestTime.ToString("F3");
			}
		}
		if (this.raceNumber[9])
		{
			this.levelPictureStyle.normal.background = (UnityEngine.Texture2D)this.levelTextures[9];
			this.raceName = this.raceNames[9];
			this.starCount = UnityEngine.PlayerPrefs.GetInt("starCount9", 0);
			this.bestTime = UnityEngine.PlayerPrefs.GetFloat("bestTime9", 999);
			this.bestTimeString = "Best Time: ";
			if (this.bestTime != 999)
			{
				this.bestTimeString = "Best Time: " + this.bestTime.ToString("F3");
			}
		}
	}
	/// <summary>
	/// Called when a sub-menu closes. It plays the second clip, so audioClips needs at least two
	/// entries, and brings the three main buttons back.
	/// </summary>
	public virtual void EnableSelection()
	{
		this.audio.clip = this.audioClips[1];
		this.audio.Play();
		this.canSelect = true;
	}
	/// <summary>
	/// Immediate-mode GUI: Unity calls this one or more times per frame, and controls drawn later
	/// appear over earlier ones. The banners and the back-button frame are drawn last, over the
	/// race panel.
	/// </summary>
	public virtual void OnGUI()
	{
		if (this.canSelect)
		{
			// Snaps every animated element to its off-screen value and restarts the text fade from
			// transparent, so the panel slides in again each time it opens. It also selects race
			// 0.
			if (UnityEngine.GUI.Button(new UnityEngine.Rect(this.racePosX, this.racePosY, this.raceBoxWidth, this.raceBoxHeight), "Races", this.buttonStyle))
			{
				this.alphaTextFade = 0;
				this.detailsPosition = this.detailsPosition_Off;
				this.arrowPosition = this.arrowPosition_Off;
				this.arrowLeftPosition = this.arrowLeftPosition_Off;
				this.racePosition = this.racePosition_Off;
				this.race1Position = this.race1Position_Off;
				this.race2Position = this.race2Position_Off;
				this.raceBPosition = this.raceBPosition_Off;
				this.textPosition = this.textPosition_Off;
				this.text1Position = this.text1Position_Off;
				this.starPosition = this.starPosition_Off;
				this.audio.clip = this.audioClips[0];
				this.audio.Play();
				this.enableBackButton = true;
				this.canSelect = false;
				this.raceNumber[0] = true;
				this.enableRaceSelection = true;
				this.expandingWindow = true;
			}
			// Garage and Store only activate their object and send it "OnActive" and then
			// "ExpandWindow". SendMessage calls methods of those names on that object's
			// components, and this menu just waits for Back.
			if (UnityEngine.GUI.Button(new UnityEngine.Rect(this.playPosX, this.playPosY, this.playBoxWidth, this.playBoxHeight), "Garage", this.buttonStyle))
			{
				this.audio.clip = this.audioClips[0];
				this.audio.Play();
				this.enableBackButton = true;
				this.canSelect = false;
				this.vehicleSelect.SetActive(true);
				this.vehicleSelect.SendMessage("OnActive");
				this.vehicleSelect.SendMessage("ExpandWindow");
				this.enableGarageSelection = true;
			}
			if (UnityEngine.GUI.Button(new UnityEngine.Rect(this.levelSelectPosX, this.levelSelectPosY, this.levelSelectBoxWidth, this.levelSelectBoxHeight), "Store", this.buttonStyle))
			{
				this.audio.clip = this.audioClips[0];
				this.audio.Play();
				this.enableBackButton = true;
				this.canSelect = false;
				this.buyVehicle.SetActive(true);
				this.buyVehicle.SendMessage("OnActive");
				this.buyVehicle.SendMessage("ExpandWindow");
				this.enableStoreSelection = true;
			}
		}
		// Layers are drawn back to front: background, stats frame, level picture, select button,
		// arrow strip and info panel, then the text and stars on top.
		if (this.enableRaceSelection)
		{
			UnityEngine.GUI.Box(new UnityEngine.Rect(0, this.racePosition, UnityEngine.Screen.width, UnityEngine.Screen.height), string.Empty, this.raceBoxStyle);
			UnityEngine.GUI.Box(new UnityEngine.Rect(UnityEngine.Screen.width * 0.44F, this.race1Position, UnityEngine.Screen.width * 0.37F, UnityEngine.Screen.height * 0.33F), string.Empty, this.statsFrameStyle);
			UnityEngine.GUI.Box(new UnityEngine.Rect(UnityEngine.Screen.width * 0.485F, this.race2Position, UnityEngine.Screen.width * 0.28F, UnityEngine.Screen.height * 0.25F), " ", this.levelPictureStyle);
			// Loads the scene named by the race currently shown.
			if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width * 0.56F, this.raceBPosition, UnityEngine.Screen.width * 0.13F, UnityEngine.Screen.height * 0.14F), "Select\nRace", this.buttonStyle))
			{
				this.LoadRaceScene();
			}
			UnityEngine.GUI.Box(new UnityEngine.Rect(0, this.arrowPosition, UnityEngine.Screen.width, UnityEngine.Screen.height), string.Empty, this.arrowBoxStyle);
			UnityEngine.GUI.Box(new UnityEngine.Rect(this.detailsPosition, 0, UnityEngine.Screen.width, UnityEngine.Screen.height), string.Empty, this.infoBoxStyle);
			UnityEngine.GUI.Label(new UnityEngine.Rect(this.textPosition, UnityEngine.Screen.height * 0.17F, UnityEngine.Screen.width * 0.23F, UnityEngine.Screen.height * 0.135F), this.raceName, this.bestTimeStyle);
			UnityEngine.GUI.Label(new UnityEngine.Rect(this.text1Position, UnityEngine.Screen.height * 0.32F, UnityEngine.Screen.width * 0.23F, UnityEngine.Screen.height * 0.135F), this.bestTimeString, this.bestTimeStyle);
			// Stars fill left first, then right, then the larger middle one. A starCount of 1
			// draws the left star, 2 adds the right, and 3 or more adds the middle.
			if (this.starCount > 0)
			{
				UnityEngine.GUI.Label(new UnityEngine.Rect(UnityEngine.Screen.width * 0.51F, this.starPosition, UnityEngine.Screen.width * 0.06F, UnityEngine.Screen.height * 0.0825F), string.Empty, this.starStyle);
			}
			if (this.starCount > 2)
			{
				UnityEngine.GUI.Label(new UnityEngine.Rect(UnityEngine.Screen.width * 0.59F, this.starPosition, UnityEngine.Screen.width * 0.08F, UnityEngine.Screen.height * 0.11F), string.Empty, this.starStyle);
			}
			if (this.starCount > 1)
			{
				UnityEngine.GUI.Label(new UnityEngine.Rect(UnityEngine.Screen.width * 0.69F, this.starPosition, UnityEngine.Screen.width * 0.06F, UnityEngine.Screen.height * 0.0825F), string.Empty, this.starStyle);
			}
			// The left arrow is hidden on the first race. Checks run from low to high index so
			// that a flag just moved down is not moved again. Example with race 3 shown: the index
			// 2 check has already run when the index 3 block sets flag 2, so one click moves
			// exactly one step.
			if ((!this.raceNumber[0]) && UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width * 0.47F, this.arrowLeftPosition, UnityEngine.Screen.width * 0.13F, UnityEngine.Screen.height * 0.12F), " ", this.leftArrowStyle))
			{
				this.audio.clip = this.audioClips[0];
				this.audio.Play();
				if (this.raceNumber[1])
				{
					this.raceNumber[1] = false;
					this.raceNumber[0] = true;
				}
				if (this.raceNumber[2])
				{
					this.raceNumber[2] = false;
					this.raceNumber[1] = true;
				}
				if (this.raceNumber[3])
				{
					this.raceNumber[3] = false;
					this.raceNumber[2] = true;
				}
				if (this.raceNumber[4])
				{
					this.raceNumber[4] = false;
					this.raceNumber[3] = true;
				}
				if (this.raceNumber[5])
				{
					this.raceNumber[5] = false;
					this.raceNumber[4] = true;
				}
				if (this.raceNumber[6])
				{
					this.raceNumber[6] = false;
					this.raceNumber[5] = true;
				}
				if (this.raceNumber[7])
				{
					this.raceNumber[7] = false;
					this.raceNumber[6] = true;
				}
				if (this.raceNumber[8])
				{
					this.raceNumber[8] = false;
					this.raceNumber[7] = true;
				}
				if (this.raceNumber[9])
				{
					this.raceNumber[9] = false;
					this.raceNumber[8] = true;
				}
			}
			// Checks run from high to low index for the same reason. Example with race 4 shown:
			// the index 5 check has already run when the index 4 block sets flag 5.
			if ((!this.raceNumber[2]) && UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width * 0.65F, this.arrowLeftPosition, UnityEngine.Screen.width * 0.13F, UnityEngine.Screen.height * 0.12F), " ", this.rightArrowStyle))
			{
				this.audio.clip = this.audioClips[0];
				this.audio.Play();
				if (this.raceNumber[8])
				{
					this.raceNumber[8] = false;
					this.raceNumber[9] = true;
				}
				if (this.raceNumber[7])
				{
					this.raceNumber[7] = false;
					this.raceNumber[8] = true;
				}
				if (this.raceNumber[6])
				{
					this.raceNumber[6] = false;
					this.raceNumber[7] = true;
				}
				if (this.raceNumber[5])
				{
					this.raceNumber[5] = false;
					this.raceNumber[6] = true;
				}
				if (this.raceNumber[4])
				{
					this.raceNumber[4] = false;
					this.raceNumber[5] = true;
				}
				if (this.raceNumber[3])
				{
					this.raceNumber[3] = false;
					this.raceNumber[4] = true;
				}
				if (this.raceNumber[2])
				{
					this.raceNumber[2] = false;
					this.raceNumber[3] = true;
				}
				if (this.raceNumber[1])
				{
					this.raceNumber[1] = false;
					this.raceNumber[2] = true;
				}
				if (this.raceNumber[0])
				{
					this.raceNumber[0] = false;
					this.raceNumber[1] = true;
				}
			}
		}
		// Drawn after the race panel so the banners stay on top of it.
		UnityEngine.GUI.Box(new UnityEngine.Rect(0, 0, UnityEngine.Screen.width, UnityEngine.Screen.height), string.Empty, this.topBannerStyle);
		UnityEngine.GUI.Box(new UnityEngine.Rect(0, UnityEngine.Screen.height * 0.95F, UnityEngine.Screen.width, UnityEngine.Screen.height * 0.05F), string.Empty, this.bottomBannerStyle);
		if (this.enableBackButton)
		{
			// GUI.skin stays set after this call, so the Back button and the empty box below both
			// take their look from backButtonSkin.
			UnityEngine.GUI.skin = this.backButtonSkin;
			if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width * 0.005F, UnityEngine.Screen.height * 0.01F, UnityEngine.Screen.width * 0.125F, UnityEngine.Screen.height * 0.16F), "Back"))
			{
				// Only one mode flag is expected at a time. Each branch clears its own flag and
				// the back button, then EnableSelection restores the main buttons. Race mode also
				// clears all ten race flags, so the next opening starts again at race 0.
				if (this.enableRaceSelection)
				{
					this.raceNumber[0] = false;
					this.raceNumber[1] = false;
					this.raceNumber[2] = false;
					this.raceNumber[3] = false;
					this.raceNumber[4] = false;
					this.raceNumber[5] = false;
					this.raceNumber[6] = false;
					this.raceNumber[7] = false;
					this.raceNumber[8] = false;
					this.raceNumber[9] = false;
					this.enableBackButton = false;
					this.enableRaceSelection = false;
					this.EnableSelection();
				}
				if (this.enableGarageSelection)
				{
					// The sub-menu object is told to close through "ExitMenu". It is not
					// deactivated here.
					this.vehicleSelect.SendMessage("ExitMenu");
					this.enableBackButton = false;
					this.enableGarageSelection = false;
					this.EnableSelection();
				}
				if (this.enableStoreSelection)
				{
					this.buyVehicle.SendMessage("ExitMenu");
					this.enableBackButton = false;
					this.enableStoreSelection = false;
					this.EnableSelection();
				}
			}
		}
		UnityEngine.GUI.skin = this.backButtonSkin;
		UnityEngine.GUI.Box(new UnityEngine.Rect(UnityEngine.Screen.width * 0.005F, 0, UnityEngine.Screen.width * 0.125F, UnityEngine.Screen.height * 0.16F), string.Empty);
	}
	/// <summary>
	/// Hides the race browser and shows the loading text and texture, then loads the scene named by
	/// raceName.
	/// </summary>
	public virtual void LoadRaceScene()
	{
		this.enableRaceSelection = false;
		this.loadingText.enabled = true;
		this.loadingTexture.enabled = true;
		UnityEngine.Application.LoadLevel(this.raceName);
	}
	/// <summary>
	/// Turns each slider fraction into pixels: x and width scale with screen width, y and height
	/// with screen height. Example at 1280x720 with playPosXslider 0.4 and playBoxHeightSlider
	/// 0.15: playPosX is 512 and playBoxHeight is 108.
	/// </summary>
	public virtual void CalculateScale()
	{
		this.buttonStyle.fontSize = (int)(UnityEngine.Screen.height * this.textScaleSlider);
		this.playBoxWidth = UnityEngine.Screen.width * this.playBoxWidthSlider;
		this.playBoxHeight = UnityEngine.Screen.height * this.playBoxHeightSlider;
		this.playPosX = UnityEngine.Screen.width * this.playPosXslider;
		this.playPosY = UnityEngine.Screen.height * this.playPosYslider;
		this.levelSelectBoxWidth = UnityEngine.Screen.width * this.levelSelectBoxWidthSlider;
		this.levelSelectBoxHeight = UnityEngine.Screen.height * this.levelSelectBoxHeightSlider;
		this.levelSelectPosX = UnityEngine.Screen.width * this.levelSelectPosXslider;
		this.levelSelectPosY = UnityEngine.Screen.height * this.levelSelectPosYslider;
		this.raceBoxWidth = UnityEngine.Screen.width * this.raceBoxWidthSlider;
		this.raceBoxHeight = UnityEngine.Screen.height * this.raceBoxHeightSlider;
		this.racePosX = UnityEngine.Screen.width * this.racePosXslider;
		this.racePosY = UnityEngine.Screen.height * this.racePosYslider;
	}
}
