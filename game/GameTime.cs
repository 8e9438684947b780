/*
 * Holds serializable data groups for player stats, race setup, scene objects and race state, and a
 * component that counts elapsed race time and draws it as an on-screen label. The label's font
 * size, size and position are pixel values worked out from screen-relative slider fields in Start;
 * in test mode they are worked out again every frame. RaceOver stops the count, stores the final
 * time and hides the label.
 */
using UnityEngine;

[System.Serializable]
public class PlayerPrefsString
{
    public string starCount;
    public string bestTime;
}

[System.Serializable]
public class PlayerDetails
{
	//player details
    public int cash;
    public float bestTime;
    public float starCount;
    public float finishTime;
}

[System.Serializable]
public class RaceSettings
{
    public string raceName;
    public GameObject race;
    public float timeToStart;
    public AudioClip introAudio;

    //trophies
    public int firstPlace;
    public int secondPlace;
    public int thirdPlace;
}

[System.Serializable]
public class RaceComponents
{
    public GameObject playerCar;
    public GameObject opponentCar;
    public GameObject opponentCar2;
    public GameObject startGate;
    public GameObject timer;
    public GUIText loadingText;
    public GUITexture loadingTexture;
    public GameObject[] disableAtEnd;

    //GUI components
    public GUISkin raceOverSkin;
    public GUISkin starSkin;
    public GUISkin frameSkin;
}

[System.Serializable]
public class RaceDetails
{
	//current race
	public string raceName;
	public int raceNumber;

	//trophies
	public int firstPlace;
	public int secondPlace;
	public int thirdPlace;
	
	//timer components
	public GUISkin timeToStartSkin;
	public float timeToStart;
	public string timeToStartString;

	public bool playIntroAudio;
	public bool raceStarted;
	public bool raceIsOver;

	//final stats
	public string[] finalStandings;
	public float[] finishTimes;

	//loader stuff
	public bool loading;
}

public class GameTime: MonoBehaviour
{
	//basic time components
    public GUISkin gameTimeSkin;
    public float gameTime;

    private bool stopTimer;

	//time box components
    public string timeString;
    private float timePosX;
    private float timePosY;
    private float timeBoxWidth;
    private float timeBoxHeight;

	//test mode components
    public int displayDecimalValues;
    public float textScaleSlider;
    public float timePosXslider;
    public float timePosYslider;
    public float timeBoxWidthSlider;
    public float timeBoxHeightSlider;
    public bool testMode;
	
	//final time
	private bool raceIsOver;
	public float finishTime;


    void Start()
    {
        gameTime = 0;
        stopTimer = false;

        //font sizes
        gameTimeSkin.box.fontSize = Screen.height / (int) textScaleSlider;
        gameTimeSkin.label.fontSize = Screen.height / (int) textScaleSlider;

        //box size
        timeBoxWidth = Screen.width * timeBoxWidthSlider;
        timeBoxHeight = Screen.height * timeBoxHeightSlider;

        //box position
        timePosX = Screen.width * timePosXslider;
        timePosY = Screen.height * timePosYslider;
    }

    void Update()
    {
        // Recomputing every frame lets slider edits in the inspector show up at once, including
        // after a resolution change.
        if (testMode)
        {
            gameTimeSkin.box.fontSize = Screen.height / (int) textScaleSlider;
            gameTimeSkin.label.fontSize = Screen.height / (int) textScaleSlider;
            timeBoxWidth = Screen.width * timeBoxWidthSlider;
            timeBoxHeight = Screen.height * timeBoxHeightSlider;
            timePosX = Screen.width * timePosXslider;
            timePosY = Screen.height * timePosYslider;
        }

        if (!raceIsOver && !stopTimer)
        {
            gameTime += Time.deltaTime;
            // The format is "F" plus the decimal count, so with 2 decimals a time of 12.346 shows
            // as "Time: 12.35".
            timeString = "Time: " + gameTime.ToString("F" + displayDecimalValues);
        }
    }

	//Race Over script
    private void RaceOver()
    {
        raceIsOver = true;
        finishTime = gameTime;
    }	

    void OnGUI()
    {
        if (!raceIsOver)
        {
            GUI.skin = gameTimeSkin;
            GUI.Label(new Rect(timePosX, timePosY, timeBoxWidth, timeBoxHeight), timeString);
        }
    }
}
