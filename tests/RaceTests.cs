/*
 * Plays the first race scene, and a few scenes built with Load, through frames, trigger entries
 * and sent messages. It checks the countdown, standings, rewards, HUD, pause menus and waypoint
 * arrow. StartRace runs 160 frames, which is past the point where the countdown test sees the gate
 * gone, so each test acts on a running race. Results are read back from drawn labels, from the
 * Level Settings and Race objects, and from the PlayerPrefs keys for gold, stars and best time.
 */
using UnityEngine;
using Xunit;

public class RaceTests : EngineTest
{
	static void StartRace()
	{
		LoadScene(Scenes.RaceNames[0]);
		EngineHost.Frames(160);
	}

	/// <summary>
	/// Keeps x, flattens y to 0 and sets z. The position checks treat a larger z as further ahead.
	/// </summary>
	static void MoveZ(string car, float z)
	{
		Transform t = Find(car).transform;
		t.position = new Vector3(t.position.x, 0, z);
	}

	static void Place(string place)
	{
		EngineHost.Frame();
		Assert.NotNull(Drawn(place));
	}

	static string Timer() { return EngineHost.Drawn.Find(d => d.text.StartsWith("Time:")).text; }

	static LevelSettings Settings() { return Find("Level Settings").GetComponent<LevelSettings>(); }

	/// <summary>
	/// Frame counts are cumulative. Nothing plays at 45. The Intro clip and 2 show by 60, 1 by 120,
	/// and GO! by 130 with no timer yet. By 150 the gate is gone, the timer exists and both cars
	/// are free to move. Level still has its Start Gate after 200 frames.
	/// </summary>
	[Fact]
	public void RaceCountsDownThenStartsAndLevelHasNoCountdown()
	{
		LoadScene(Scenes.RaceNames[0]);
		EngineHost.Frame();
		Assert.NotNull(Find("Race"));
		AudioSource audio = Find("Level Settings").GetComponent<AudioSource>();
		EngineHost.Frames(45);
		Assert.False(audio.isPlaying);
		EngineHost.Frames(15);
		Assert.NotNull(Drawn("2"));
		Assert.True(audio.isPlaying);
		Assert.Equal("Intro", audio.clip.name);
		EngineHost.Frames(60);
		Assert.NotNull(Drawn("1"));
		EngineHost.Frames(10);
		Assert.NotNull(Drawn("GO!"));
		Assert.Null(Find("Timer"));
		EngineHost.Frames(20);
		Assert.Null(Find("Start Gate"));
		Assert.NotNull(Find("Timer"));
		Assert.Equal(RigidbodyConstraints.None, Find("Player Car").rigidbody.constraints);
		Assert.True(Find("Opponent 1").GetComponent<CarAIControl>().enabled);
		Assert.True(Find("Opponent 2").GetComponent<CarAIControl>().enabled);
		Application.LoadLevel("Level");
		EngineHost.Frames(200);
		Assert.NotNull(Find("Start Gate"));
	}

	/// <summary>
	/// Starting from 70 gold, first place pays $1,000 for a total of 1070 and three stars. The
	/// label's best time equals the stored bestTime0, and the car HUD and running timer are
	/// removed.
	/// </summary>
	[Fact]
	public void PlayerFinishPaysThePlaceStarsAndBestTimeThenContinues()
	{
		PlayerPrefs.SetInt("gold", 70);
		StartRace();
		EngineHost.Frames(50);
		Enter("Finish", "Player");
		string time = PlayerPrefs.GetFloat("bestTime0").ToString("F3");
		Assert.NotNull(Drawn("First Place\nDesert Run\nYou Won:  $1,000\nFinish Time: " + time + "\nBest Time: " + time));
		Assert.Equal(3, EngineHost.Drawn.FindAll(d => d.style == Settings().raceComponents.starSkin.label).Count);
		Assert.Equal(1070, PlayerPrefs.GetInt("gold"));
		Assert.Equal(3, PlayerPrefs.GetInt("starCount0"));
		Assert.Null(Find("Car GUI"));
		Assert.Null(EngineHost.Drawn.Find(d => d.text.StartsWith("Time:")));
		Click("Continue");
		Assert.Equal("Garage", Application.loadedLevelName);
	}

	/// <summary>
	/// Each finish is sent twice, but each racer is placed only once, so the player arrives third
	/// and 250 gold is saved.
	/// </summary>
	[Fact]
	public void PlacesFollowArrivalOrderEachRacerPlacedOnce()
	{
		StartRace();
		Find("Level Settings").SendMessage("Opponent_2Finish");
		Find("Level Settings").SendMessage("Opponent_2Finish");
		Find("Level Settings").SendMessage("Opponent_1Finish");
		Find("Level Settings").SendMessage("Opponent_1Finish");
		Enter("Finish", "Player");
		Enter("Finish", "Player");
		Assert.Equal(new[] { "Opponent2", "Opponent1", "Player" }, Settings().raceDetails.finalStandings);
		Assert.StartsWith("3rd Place: \nDesert Run\nYou Won:  $250\n", EngineHost.Drawn.Find(d => d.text.Contains("Place")).text);
		Assert.Equal(250, PlayerPrefs.GetInt("gold"));
	}

	/// <summary>
	/// The stored 0.5 s beats this race's time, which lasts at least 50 frames, so it is kept, and
	/// second place does not lower the three saved stars.
	/// </summary>
	[Fact]
	public void StarsNeverGoDownAndOnlyALowerBestTimeIsSaved()
	{
		PlayerPrefs.SetInt("starCount0", 3);
		PlayerPrefs.SetFloat("bestTime0", 0.5f);
		StartRace();
		EngineHost.Frames(50);
		Find("Level Settings").SendMessage("Opponent_1Finish");
		Enter("Finish", "Player");
		EngineHost.Frames(5);
		Assert.EndsWith("\nBest Time: 0.500", EngineHost.Drawn.Find(d => d.text.StartsWith("2nd Place")).text);
		Assert.Equal(3, PlayerPrefs.GetInt("starCount0"));
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("bestTime0"));
	}

	/// <summary>
	/// The timer starts inactive, so its first 10 frames are not counted. 100 active frames read
	/// 2.00, which matches 0.02 s per frame. RaceOver stops the display and keeps 2 as finishTime.
	/// </summary>
	[Fact]
	public void TimerCountsFromTurnOnAndStopsAtRaceOver()
	{
		GameObject timer = null;
		Load(() =>
		{
			timer = new GameObject("Timer");
			GameTime time = timer.AddComponent<GameTime>();
			time.gameTimeSkin = new GUISkin();
			time.textScaleSlider = 20;
			time.displayDecimalValues = 2;
			timer.SetActive(false);
		});
		EngineHost.Frames(10);
		timer.SetActive(true);
		EngineHost.Frames(100);
		Assert.Equal("Time: 2.00", Timer());
		timer.SendMessage("RaceOver");
		EngineHost.Frames(10);
		Assert.Null(Drawn("Time: 2.00"));
		Assert.Equal(2f, timer.GetComponent<GameTime>().finishTime, 3);
	}

	/// <summary>
	/// Moving Opponent 1 to z 60 puts it ahead, so the player drops to 2nd. After RaceOver no place
	/// is drawn.
	/// </summary>
	[Fact]
	public void PositionLabelShowsThePlayersPlaceUntilRaceOver()
	{
		StartRace();
		Place(" 1st");
		MoveZ("Opponent 1", 60);
		Place(" 2nd");
		Find("Race").SendMessage("RaceOver");
		EngineHost.Frame();
		Assert.Null(Drawn(" 2nd"));
	}

	/// <summary>
	/// Checkpoints rank before distance. Opponent 2 at z 50 and Opponent 1 at z 20 both start ahead
	/// of the player. Once the player and Opponent 2 pass a checkpoint, Opponent 1 falls behind
	/// despite its z, until its own checkpoint ties it with the player again and distance puts the
	/// player third.
	/// </summary>
	[Fact]
	public void PositionFollowsCheckpointsThenDistance()
	{
		StartRace();
		MoveZ("Opponent 2", 50);
		Place(" 2nd");
		MoveZ("Opponent 1", 20);
		Place(" 3rd");
		Find("Race").SendMessage("NextCheckPointPlayer");
		Find("Race").SendMessage("NextCheckPointOpponent2");
		MoveZ("Opponent 2", 180);
		Place(" 2nd");
		Find("Race").SendMessage("NextCheckPointOpponent1");
		Place(" 3rd");
	}

	[Fact]
	public void CheckpointsMoveRacersOnAndTheAIFinishSlowsTheCar()
	{
		StartRace();
		Enter("Checkpoint 1", "Player");
		Enter("Checkpoint 1", "Player");
		Enter("Checkpoint 1", "Opponent 2");
		Enter("Checkpoint 2", "Opponent 2");
		Enter("AI Finish", "Opponent 1");
		EngineHost.Frames(9);
		Assert.Equal(new[] { 1, 1, 2 }, Find("Race").GetComponent<RacerPosition>().racersCurrentTarget);
		Assert.Equal("Opponent1", Settings().raceDetails.finalStandings[0]);
		Assert.Equal(20f, Find("Opponent 1").rigidbody.angularDrag);
	}

	[Fact]
	public void AIFinishPointTellsLevelSettingsAndSlowsTheCar()
	{
		StartRace();
		// The finish point gets its car through car2 and one frame to start before the car enters
		// it.
		new GameObject("Finish Point").AddComponent<AIFinishPoint>().car2 = Find("Opponent 2");
		EngineHost.Frame();
		Enter("Finish Point", "Opponent 2");
		EngineHost.Frames(9);
		Assert.Equal("Opponent2", Settings().raceDetails.finalStandings[0]);
		Assert.Equal(20f, Find("Opponent 2").rigidbody.angularDrag);
	}

	/// <summary>
	/// Thirteen points sit at (10i, 0, 10), and only point 0 starts active. The arrow is at the
	/// origin, so aiming at point 1 at (10, 0, 10) gives atan2(10, 10) = 45 degrees, and aiming at
	/// point 2 at (20, 0, 10) gives atan2(20, 10) = 63.4 degrees.
	/// </summary>
	[Fact]
	public void WaypointEventsMoveTheArrowOn()
	{
		GameObject[] points = new GameObject[13];
		Load(() =>
		{
			GameObject events = new GameObject("Events");
			events.AddComponent<AudioSource>();
			events.AddComponent<ArrowWayPoints>().wayPoints = points;
			GameObject arrow = new GameObject("Arrow");
			arrow.tag = "ArrowController";
			for (int i = 0; i < 13; i++)
			{
				points[i] = new GameObject("Point " + i);
				points[i].transform.position = new Vector3(10 * i, 0, 10);
				points[i].SetActive(i == 0);
				Event_FollowWaypoints_Waypoints point = points[i].AddComponent<Event_FollowWaypoints_Waypoints>();
				point.eventController = events;
				point.isEventStart = i == 0;
				point.wayPoint = new[] { i == 0, i == 1 };
			}
			arrow.AddComponent<EventCompass>().finishPoint = points[0].transform;
			Scenes.Make("Player", "Player").AddComponent<Collider>();
		});
		EngineHost.Frame();
		Enter("Point 0", "Player");
		Assert.Null(Find("Point 0"));
		Assert.Equal(45f, Find("Arrow").transform.rotation.eulerAngles.y, 1);
		Enter("Point 1", "Player");
		Assert.Null(Find("Point 1"));
		Assert.NotNull(Find("Point 2"));
		Assert.Equal(63.4f, Find("Arrow").transform.rotation.eulerAngles.y, 1);
		LoadScene("Level");
		EngineHost.Frame();
		Assert.Equal(45f, Find("Arrow").transform.rotation.eulerAngles.y, 1);
	}

	/// <summary>
	/// Menu pauses at once by setting timeScale to 0 and hiding the car GUI, and the pause window
	/// draws on the next frame. Start Over reloads the race with time running, Quit Game asks to
	/// quit, and Garage loads the garage.
	/// </summary>
	[Fact]
	public void InGameMenuPausesResumesReloadsQuitsAndLoadsTheGarage()
	{
		StartRace();
		Click("Menu");
		Assert.Equal(0f, Time.timeScale);
		Assert.Null(Find("Car GUI"));
		EngineHost.Frame();
		Assert.NotNull(Drawn("Pause Menu"));
		Click("Back");
		Assert.Equal(1f, Time.timeScale);
		Assert.NotNull(Find("Car GUI"));
		EngineHost.Frame();
		Assert.Null(Drawn("Pause Menu"));
		Click("Menu");
		EngineHost.Frame();
		Click("Start Over");
		Assert.NotNull(Find("Start Gate"));
		Assert.Equal(1f, Time.timeScale);
		EngineHost.Frame();
		Click("Menu");
		EngineHost.Frame();
		Click("Quit Game");
		Assert.True(EngineHost.QuitRequested);
		Click("Garage");
		Assert.Equal("Garage", Application.loadedLevelName);
	}

	/// <summary>
	/// Escape toggles pause. While paused, the timer text stays the same for 50 frames and the
	/// intro is silent. Resuming restarts the intro but not the extra source added on Finish.
	/// </summary>
	[Fact]
	public void PauseAndResumeRestoreTimeAndAudio()
	{
		StartRace();
		AudioSource intro = Find("Level Settings").GetComponent<AudioSource>();
		AudioSource idle = Find("Finish").AddComponent<AudioSource>();
		EngineHost.Key(KeyCode.Escape);
		EngineHost.Frames(2);
		string paused = Timer();
		Assert.Equal(0f, Time.timeScale);
		Assert.False(intro.isPlaying);
		EngineHost.Frames(50);
		Assert.Equal(paused, Timer());
		EngineHost.Key(KeyCode.Escape);
		EngineHost.Frames(2);
		Assert.Equal(1f, Time.timeScale);
		Assert.True(intro.isPlaying);
		Assert.False(idle.isPlaying);
		Assert.NotNull(Find("Car GUI"));
		EngineHost.Frame();
		Assert.NotEqual(paused, Timer());
	}

	/// <summary>
	/// The icon is clicked by its texture's name, which changes from Pause to Play after the first
	/// click.
	/// </summary>
	[Fact]
	public void PauseIconSwapsItsTextureAndStopsTime()
	{
		Texture2D pause = new Texture2D { name = "Pause" }, play = new Texture2D { name = "Play" };
		GUITexture icon = null;
		Load(() =>
		{
			GameObject go = new GameObject("Pause Icon");
			go.transform.position = new Vector3(0.9f, 0.9f, 0);
			go.transform.localScale = new Vector3(0.1f, 0.1f, 1);
			icon = go.AddComponent<GUITexture>();
			PauseUnpause button = go.AddComponent<PauseUnpause>();
			button.targetGui = icon;
			button.pauseTex = pause;
			button.unpauseTex = play;
		});
		EngineHost.Frame();
		Click("Pause");
		Assert.Same(play, icon.texture);
		Assert.Equal(0f, Time.timeScale);
		Click("Play");
		Assert.Same(pause, icon.texture);
		Assert.Equal(1f, Time.timeScale);
	}

	/// <summary>
	/// Entering the trigger loads the garage, hides the car GUI and enables the loading texture and
	/// text.
	/// </summary>
	[Fact]
	public void GarageTriggerHidesTheCarGUIAndLoadsTheGarage()
	{
		LoadScene("Level");
		EngineHost.Frame();
		GameObject gui = Find("Car GUI");
		LoadGarage trigger = Find("Garage Trigger").GetComponent<LoadGarage>();
		Enter("Garage Trigger", "Player");
		Assert.Equal("Garage", Application.loadedLevelName);
		Assert.False(gui.activeSelf);
		Assert.True(trigger.loadingTexture.enabled && trigger.loadingText.enabled);
	}
}
