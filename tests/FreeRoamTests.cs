using System.Reflection;
using UnityEngine;
using Xunit;

public class FreeRoamTests : EngineTest
{
	/// <summary>
	/// The Chooser scene's build lambda reads this when the scene loads, not when it is registered,
	/// so it must be set before each LoadLevel("Chooser").
	/// </summary>
	bool unlockAll;

	/// <summary>The example's scenes ("Startup" at index 0), then the level chooser.</summary>
	public FreeRoamTests()
	{
		Scenes.Register();
		EngineHost.AddScene("Chooser", () =>
		{
			LevelSelectMenu menu = Scenes.Make("Level Select").AddComponent<LevelSelectMenu>();
			menu.levelSelectSkin = new GUISkin();
			menu.loadingTexture = Scenes.Make("Loading Image").AddComponent<GUITexture>();
			menu.loadingText = Scenes.Make("Loading Text").AddComponent<GUIText>();
			menu.loadingText.text = "Loading...";
			menu.levelName = Scenes.RaceNames;
			menu.unlockAllLevels = unlockAll;
		});
	}

	void Chooser(bool all = false)
	{
		unlockAll = all;
		Application.LoadLevel("Chooser");
		// One frame runs after the load so the menu's OnGUI has drawn its buttons, because Click
		// and Drawn look at what the last frame drew.
		EngineHost.Frame();
	}

	static void Near(Vector3 expected, Vector3 actual)
	{
		// A tolerance of 0.001 in world distance absorbs float error from the quaternion maths,
		// and the actual vector is printed on failure.
		Assert.True(Vector3.Distance(expected, actual) < 0.001f, actual.ToString());
	}

	/// <summary>The example's free drive, after its first frame.</summary>
	static void Level()
	{
		Application.LoadLevel("Level");
		EngineHost.Frame();
	}

	static void Experience(float amount)
	{
		// The name must match the scene object's exactly. This overload uses RequireReceiver, so a
		// missing receiver only logs an error and does not fail the test.
		Find("STK_Exeperiene and Level System").SendMessage("ApplyExp", amount);
		EngineHost.Frame();
	}

	[Fact]
	public void CarStartUpPositionHoldsTheCarAtStartPosition()
	{
		Load(() =>
		{
			GameObject start = Scenes.Make("Start Position");
			start.transform.position = new Vector3(10, 5, 20);
			start.transform.rotation = Quaternion.Euler(0, 90, 0);
			CarStartUpPosition hold = Scenes.Make("Car Start Up").AddComponent<CarStartUpPosition>();
			hold.transform.position = new Vector3(0, 1, 0);
			hold.playerCar = Scenes.Make("Player Car", "Player");
			hold.Target = start.transform;
		});
		EngineHost.Frame();
		Transform car = Find("Player Car").transform;
		// The car is moved away after the first frame so the next frame shows it being pulled
		// back.
		car.position = new Vector3(3, 0, 3);
		EngineHost.Frame();
		// x and z come from Start Position (10, 20), but y is 1, the holder's own height, not the
		// start's 5.
		Near(new Vector3(10, 1, 20), car.position);
		Assert.Equal(90, car.rotation.eulerAngles.y, 3);
	}

	[Fact]
	public void VehicleSelectorSpawnsTheSavedVehicle()
	{
		// Saved index 1 picks the second entry of _vehicles, the Hatchback.
		PlayerPrefs.SetInt("_playerVehicle", 1);
		Load(() =>
		{
			VehicleSelector selector = Scenes.Make("Vehicle Selector").AddComponent<VehicleSelector>();
			selector.spawnPoint = Scenes.Make("Spawn Point").transform;
			selector.spawnPoint.position = new Vector3(4, 0, 6);
			selector._vehicles = new[] { EngineHost.Prefab("Buggy"), EngineHost.Prefab("Hatchback") };
		});
		// No frame runs before these checks, so the spawn must already happen while the level
		// loads.
		Near(new Vector3(4, 0, 6), Find("Hatchback(Clone)").transform.position);
		Assert.Null(Find("Buggy(Clone)"));
	}

	[Fact]
	public void MiniMapCameraFollowsTheCarFromAbove()
	{
		Load(() =>
		{
			GameObject car = Scenes.Make("Player Car", "Player");
			car.transform.position = new Vector3(-20, 1, 15);
			car.transform.rotation = Quaternion.Euler(0, 60, 0);
			GameObject camera = Scenes.Make("MiniMap Camera");
			camera.transform.position = new Vector3(0, 80, 0);
			camera.transform.rotation = Quaternion.Euler(90, 0, 0);
			camera.AddComponent<CameraFollowMiniMap>().Target = car.transform;
		});
		EngineHost.Frame();
		Transform view = Find("MiniMap Camera").transform;
		Near(new Vector3(-20, 80, 15), view.position);
		// Looking straight down, its up points along the car's yaw plus 90: 150 degrees.
		Near(new Vector3(0.5f, 0, -0.8660254f), view.up);
		Transform car = Find("Player Car").transform;
		car.position = new Vector3(35, 3, -12);
		car.rotation = Quaternion.Euler(0, 200, 0);
		// Five frames must be enough for the camera to settle exactly on the car's new position.
		EngineHost.Frames(5);
		Near(new Vector3(35, 80, -12), view.position);
		// The same rule holds after the turn: the yaw of 200 plus 90 gives 290 degrees, and sin
		// 290 ≈ -0.9397 and cos 290 ≈ 0.3420 are the x and z of up.
		Near(new Vector3(-0.9396926f, 0, 0.3420201f), view.up);
	}

	[Fact]
	public void SuspensionOffsetsThePartByTheSpringTravel()
	{
		Load(() =>
		{
			GameObject part = Scenes.Make("Suspension");
			part.transform.localPosition = new Vector3(1, 0.5f, 2);
			part.AddComponent<Suspension>().wheel = Scenes.Make("Wheel").AddComponent<Wheel>();
		});
		Wheel wheel = Find("Wheel").GetComponent<Wheel>();
		wheel.suspensionSpringPos = -0.2f;
		// The spring position -0.2 takes the local y from 0.5 to 0.3, and x and z stay at 1 and 2.
		EngineHost.Frames(3);
		Near(new Vector3(1, 0.3f, 2), Find("Suspension").transform.localPosition);
	}

	[Fact]
	public void SkidTrailFadesOutAfterItIsDetached()
	{
		Load(() =>
		{
			GameObject trail = Scenes.Make("Skid Trail");
			trail.transform.parent = Scenes.Make("Wheel").transform;
			trail.AddComponent<Renderer>();
			SkidTrail skid = trail.AddComponent<SkidTrail>();
			// Both fields are private, so reflection sets persistTime and fadeDuration to 1 each.
			foreach (string field in new[] { "persistTime", "fadeDuration" })
				typeof(SkidTrail).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(skid, 1f);
		});
		GameObject trail = Find("Skid Trail");
		EngineHost.Frames(150);
		// While the trail is still parented to the wheel it stays fully opaque, even after 150
		// frames.
		Assert.Equal(1, trail.renderer.material.color.a);
		trail.transform.parent = null;
		EngineHost.Frames(75);
		// 75 frames after detaching, the trail must be part way through its fade. After 50 more it
		// must be gone.
		Assert.InRange(trail.renderer.material.color.a, 0.1f, 0.9f);
		EngineHost.Frames(50);
		Assert.Null(Find("Skid Trail"));
	}

	[Fact]
	public void LevelSelectMenuShowsThirtyLevelsAndMenuLoadsTheFirstScene()
	{
		Chooser();
		// Only buttons whose text starts with "Level " are counted, which leaves out Menu.
		Assert.Equal(30, EngineHost.Drawn.FindAll(d => d.kind == "Button" && d.text.StartsWith("Level ")).Count);
		Click("Menu");
		// "Startup" is the scene at index 0 of the registered list.
		Assert.Equal("Startup", Application.loadedLevelName);
	}

	[Fact]
	public void LevelUnlockSavesTheLevelAndLoadsIt()
	{
		Load(() =>
		{
			STK_LevelUnlock unlock = Scenes.Make("Unlock").AddComponent<STK_LevelUnlock>();
			unlock.levelSelect = 3;
			unlock.levelName = Scenes.RaceNames;
			Scenes.Make("Opponent 1", "Opponent 1").AddComponent<Collider>();
		});
		// Enter sends the Collider of the object tagged "Opponent 1", which is why that object
		// gets a Collider in the build.
		Enter("Unlock", "Opponent 1");
		Assert.Equal(1, PlayerPrefs.GetInt("unlockedLevel_3"));
		// levelSelect 3 both writes the key unlockedLevel_3 and indexes levelName directly, which
		// loads RaceNames[3].
		Assert.Equal(Scenes.RaceNames[3], Application.loadedLevelName);
	}

	[Fact]
	public void GoldPickUpAddsToTheInventory()
	{
		PlayerPrefs.SetInt("gold", 10);
		Level();
		Enter("Gold");
		// 10 saved gold plus 25 from the pickup makes 35, and the HUD draws it after six spaces.
		Assert.Equal(35, PlayerPrefs.GetInt("gold"));
		Assert.NotNull(Drawn("      35"));
		Assert.Null(Find("Gold"));
	}

	[Fact]
	public void ExperiencePickupAddsExperience()
	{
		Level();
		Enter("Experience");
		// No exp was saved, so the pickup's 3 is the whole total.
		Assert.Equal(3, PlayerPrefs.GetFloat("exp"));
		Assert.Null(Find("Experience"));
	}

	[Fact]
	public void ExperienceShowsAPopupAndRaisesTheLevel()
	{
		PlayerPrefs.SetFloat("exp", 4);
		Level();
		Experience(3);
		// 4 saved plus 3 applied makes 7.
		Assert.Equal(7, PlayerPrefs.GetFloat("exp"));
		Assert.Equal(1, PlayerPrefs.GetFloat("level"));
		// The "+3" popup must be a GUIText and not a GUI call.
		Assert.Equal("GUIText", Drawn("+3").kind);
		Assert.NotNull(Drawn("XP: 7"));
		Assert.NotNull(Drawn("XP To Next LVL: 8"));
		Assert.NotNull(Drawn("LVL: 1"));
	}

	[Fact]
	public void ExperiencePopupRisesFadesAndGoes()
	{
		Level();
		Experience(3);
		EngineHost.Frames(37);
		Transform popup = Find("Exp Plus(Clone)").transform;
		// About 37 frames in, the popup's alpha is near 0.5 (checked to one decimal) and it has
		// risen above 0.53.
		Assert.Equal(0.5, popup.guiText.material.color.a, 1);
		Assert.True(popup.position.y > 0.53f);
		EngineHost.Frames(40);
		Assert.Null(Find("Exp Plus(Clone)"));
	}

	static GameObject Damaged(float damage)
	{
		Load(() =>
		{
			STK_PlayerHealth health = Scenes.Make("Player Car", "Player").AddComponent<STK_PlayerHealth>();
			health.healthGUITexture = Scenes.Make("Health Bar");
			health.healthGUITexture.AddComponent<GUITexture>();
			health.xScaleSlider = 0.4f;
			health.yScaleSlider = 0.05f;
		});
		EngineHost.Frame();
		GameObject player = Find("Player Car");
		// One frame runs before the damage so the player has passed its first frame, and another
		// frame after it lets the bar update.
		player.SendMessage("ApplyDamage", damage);
		EngineHost.Frame();
		return player;
	}

	[Fact]
	public void PlayerHealthBarFollowsTheHealthLeft()
	{
		GameObject player = Damaged(25);
		// 0.3 is the 0.4 full width times 0.75, the share left after 25 damage if health starts at
		// 100.
		Assert.Equal(0.3f, Find("Health Bar").transform.localScale.x, 4);
		Assert.True(player.activeSelf);
	}

	[Fact]
	public void SpawnerPutsCopiesAtTheSpawnPoint()
	{
		Load(() =>
		{
			STK_Spawner spawner = Scenes.Make("Spawner").AddComponent<STK_Spawner>();
			spawner.spawnPoint = Scenes.Make("Spawn Point").transform;
			spawner.spawnPoint.position = new Vector3(1, 2, 3);
			GameObject crate = EngineHost.Prefab("Crate");
			crate.AddComponent<Collider>();
			spawner.spawnObject = crate.transform;
			spawner.spawnTotal = 3;
		});
		EngineHost.Frame();
		Object[] crates = Object.FindObjectsOfType(typeof(Collider));
		// Exactly three colliders must be live, so the Crate prefab itself must not be counted,
		// and each copy sits at the spawn point.
		Assert.Equal(3, crates.Length);
		foreach (Collider crate in crates)
			Near(new Vector3(1, 2, 3), crate.transform.position);
	}

	[Fact]
	public void TimedObjectDestructorDestroysItAndLeavesItsChildren()
	{
		Load(() =>
		{
			TimedObjectDestructor timed = Scenes.Make("Timed").AddComponent<TimedObjectDestructor>();
			timed.detachChildren = true;
			Scenes.Make("Child").transform.parent = timed.transform;
		});
		EngineHost.Frames(45);
		// After 45 frames the object is still there, and by 55 it has gone.
		Assert.NotNull(Find("Timed"));
		EngineHost.Frames(10);
		Assert.Null(Find("Timed"));
		// The child survives the destruction with its parent cleared.
		Assert.Null(Find("Child").transform.parent);
	}

	[Fact]
	public void ChooserLoadsLevelOneAndUnlockedLevelsOnly()
	{
		Chooser();
		Click("Level 2");
		// A locked button logs the level name and its PlayerPrefs key, and the chooser stays
		// loaded.
		Assert.Contains("This level is locked: Level 2\nPlayerPrefs location: unlockedLevel_2", EngineHost.Log);
		Assert.Equal("Chooser", Application.loadedLevelName);
		Click("Level 1");
		// The loading text is drawn in the frame of the click.
		Assert.NotNull(Drawn("Loading..."));
		Assert.Equal(Scenes.RaceNames[0], Application.loadedLevelName);
		// The key is set and then the chooser is loaded again, so Level 2 becomes clickable.
		PlayerPrefs.SetInt("unlockedLevel_2", 1);
		Chooser();
		Click("Level 2");
		Assert.Equal(Scenes.RaceNames[1], Application.loadedLevelName);
		// With unlockAllLevels true, Level 3 opens with no key saved.
		Chooser(true);
		Click("Level 3");
		Assert.Equal(Scenes.RaceNames[2], Application.loadedLevelName);
	}

	[Fact]
	public void UnlockTriggerOpensTheLevelInTheChooser()
	{
		Load(() =>
		{
			STK_LevelUnlock unlock = Scenes.Make("Unlock").AddComponent<STK_LevelUnlock>();
			unlock.levelSelect = 2;
			// Index 2 of this list is the Chooser scene, so the trigger saves unlockedLevel_2 and
			// then opens the chooser.
			unlock.levelName = new[] { "", "", "Chooser" };
		});
		// The player is created after the load, outside the build, and is still found by tag.
		Scenes.Make("Player Car", "Player").AddComponent<Collider>();
		Enter("Unlock");
		Click("Level 2");
		Assert.Equal(Scenes.RaceNames[1], Application.loadedLevelName);
	}

	[Fact]
	public void ExperienceClimbsSeveralLevelsAtOnceUpToThirty()
	{
		Level();
		// From no saved exp, 40 raises the level to 3, and the next threshold shown is 10.
		Experience(40);
		Assert.Equal(3, PlayerPrefs.GetFloat("level"));
		Assert.NotNull(Drawn("XP To Next LVL: 10"));
		PlayerPrefs.SetFloat("exp", 1000);
		Load(() =>
		{
			STK_ExperienceAndLevelSystem system = Scenes.Make("STK_Exeperiene and Level System").AddComponent<STK_ExperienceAndLevelSystem>();
			system.experienceSkin = new GUISkin();
			system.characterLevelSystem = new int[31];
			// The thresholds are 10, 20, up to 310 in 31 entries. Saved exp of 1000 passes every
			// one, yet the level must stop at 30.
			for (int i = 0; i < 31; i++) system.characterLevelSystem[i] = 10 * (i + 1);
		});
		EngineHost.Frame();
		Assert.Equal(30, PlayerPrefs.GetFloat("level"));
		Assert.NotNull(Drawn("LVL: 30"));
	}

	[Fact]
	public void HealthAtOrBelowZeroSwitchesThePlayerOff()
	{
		// Each call loads a fresh player. 99 damage leaves it active, while 100 and 150 switch it
		// off, so reaching zero counts.
		Assert.True(Damaged(99).activeSelf);
		Assert.False(Damaged(100).activeSelf);
		Assert.False(Damaged(150).activeSelf);
	}

	/// <summary>How far the list scrolls up over these frames.</summary>
	static float Step(int frames)
	{
		float top = Drawn("Level 1").rect.y;
		EngineHost.Frames(frames);
		// A positive result means Level 1 was drawn higher after the frames, which means the list
		// scrolled up.
		return top - Drawn("Level 1").rect.y;
	}

	[Fact]
	public void TouchDragScrollsTheListAndAFlingSlowsToAStop()
	{
		Chooser();
		Touch touch = new Touch { position = new Vector2(640, 320), phase = TouchPhase.Began };
		EngineHost.Touches(touch);
		EngineHost.Frame();
		touch.phase = TouchPhase.Moved;
		touch.deltaPosition = new Vector2(0, 30);
		EngineHost.Touches(touch);
		EngineHost.Frame();
		// The touch moves 30 pixels in y, and Level 1 moves up by 30 from its resting y of 184.32.
		Assert.Equal(184.32f - 30, Drawn("Level 1").rect.y, 2);
		touch.phase = TouchPhase.Ended;
		touch.deltaPosition = new Vector2(0, 10);
		// The release moves 10 pixels in 0.02 seconds, so the list keeps moving after the touch
		// ends.
		touch.deltaTime = 0.02f;
		EngineHost.Touches(touch);
		EngineHost.Frame();
		float early = Step(1);
		EngineHost.Frames(10);
		float late = Step(1);
		// The list moves less per frame as time passes but is still moving after 11 frames.
		Assert.True(early > late && late > 0);
		EngineHost.Frames(30);
		// After 30 more frames, five further frames move it by nothing.
		Assert.Equal(0, Step(5));
	}
}
