/*
 * Builds the build's scenes in code. Register adds Startup, Garage and one scene per race name to
 * EngineHost in that order, so Program's LoadLevel(0) opens Startup. Each builder makes objects
 * with Make, adds script components and fills their fields as the inspector would. Placeholder
 * supplies the assets. Engine.LoadLevel runs a builder while Awake and OnEnable are held back, so
 * every field set here is in place before any script wakes. Objects that scripts switch on later
 * are built inactive or disabled.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The build's scenes, made as the engine would load them: each object with its scripts and their
/// inspector values. Textures, clips and skins are blank placeholders.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// The order sets the scene indices. Race i is scene i + 2, so "Level" is scene 4. Garage uses
	/// the same array to size its race flags and textures, and every race scene adds one
	/// RaceSettings per name.
	/// </summary>
	public static readonly string[] RaceNames = { "Desert Run", "Canyon Loop", "Level", "Harbour", "Forest", "Mountain Pass", "City Night", "Coast Road", "Airfield", "Quarry" };
	public static readonly string[] VehicleNames = { "Buggy", "Hatchback", "Pickup", "Coupe", "Roadster", "Racer" };
	/// <summary>
	/// Read by index alongside VehicleNames, so the two arrays must stay the same length; for
	/// example, Pickup at index 2 costs 500 and Buggy is free.
	/// </summary>
	public static readonly int[] VehiclePrices = { 0, 5000, 500, 8000, 12000, 20000 };

	public static void Register()
	{
		EngineHost.AddScene("Startup", Startup);
		EngineHost.AddScene("Garage", Garage);
		foreach (string race in RaceNames)
		{
			// Each lambda captures its own copy of the name, so every registered scene builds the
			// race it was added under.
			string name = race;
			EngineHost.AddScene(name, () => Race(name));
		}
	}

	/// <summary>
	/// Tags matter to tag lookups, for example the car that Program's enter command finds by tag.
	/// </summary>
	public static GameObject Make(string name, string tag = "Untagged")
	{
		GameObject go = new GameObject(name);
		go.tag = tag;
		return go;
	}

	/// <summary>
	/// A blank asset that carries only its name. That name is what a GUITexture reports as its
	/// drawn text, which makes placeholders visible in Program's output.
	/// </summary>
	static T Placeholder<T>(string name) where T : Object, new()
	{
		return new T { name = name };
	}

	/// <summary>The loading text and image, off until a script turns them on.</summary>
	static void Loading(out GUIText text, out GUITexture texture)
	{
		// Each GUI element is placed by its transform as fractions of the screen.
		GameObject image = Make("Loading Image");
		image.transform.position = new Vector3(0.5f, 0.5f, 0);
		texture = image.AddComponent<GUITexture>();
		texture.texture = Placeholder<Texture2D>("Loading Screen");
		texture.enabled = false;
		GameObject label = Make("Loading Text");
		// The label is centred at 20% of the height from the bottom, 30% wide and 10% tall. Its x
		// runs from 0.35 to 0.65 and its y from 0.15 to 0.25.
		label.transform.position = new Vector3(0.5f, 0.2f, 0);
		label.transform.localScale = new Vector3(0.3f, 0.1f, 1);
		text = label.AddComponent<GUIText>();
		text.text = "Loading...";
		// Both elements stay off, and nothing is drawn for them until a script enables them.
		text.enabled = false;
	}

	static void Startup()
	{
		GameStartup startup = Make("Startup").AddComponent<GameStartup>();
		Loading(out startup.loadingText, out startup.loadingTexture);
		// Startup is the only scene whose loading text is on when it is built; its image still
		// starts off.
		startup.loadingText.enabled = true;
	}

	static void Garage()
	{
		// Besides the garage menu itself, this object holds the sound source for the menu's clips.
		GameObject menuObject = Make("Garage Menu");
		menuObject.AddComponent<AudioSource>();
		GarageMenu menu = menuObject.AddComponent<GarageMenu>();
		menu.audioClips = new[] { Placeholder<AudioClip>("Click"), Placeholder<AudioClip>("Back") };
		menu.raceNumber = new bool[RaceNames.Length];
		menu.raceNames = RaceNames;
		menu.levelTextures = new Texture[RaceNames.Length];
		for (int i = 0; i < RaceNames.Length; i++) menu.levelTextures[i] = Placeholder<Texture2D>(RaceNames[i]);
		menu.backButtonSkin = Placeholder<GUISkin>("Back Button");
		menu.smooth = 5;
		menu.textScaleSlider = 0.05f;
		menu.racePosXslider = 0.05f; menu.racePosYslider = 0.4f; menu.raceBoxWidthSlider = 0.25f; menu.raceBoxHeightSlider = 0.15f;
		menu.playPosXslider = 0.375f; menu.playPosYslider = 0.4f; menu.playBoxWidthSlider = 0.25f; menu.playBoxHeightSlider = 0.15f;
		menu.levelSelectPosXslider = 0.7f; menu.levelSelectPosYslider = 0.4f; menu.levelSelectBoxWidthSlider = 0.25f; menu.levelSelectBoxHeightSlider = 0.15f;

		// Vehicles are bare named objects. The menu, the vehicle selector and the store are given
		// this same array instance, so a change made through one is seen by all three.
		GameObject[] vehicles = new GameObject[VehicleNames.Length];
		for (int i = 0; i < vehicles.Length; i++) vehicles[i] = Make(VehicleNames[i]);
		menu._vehicles = vehicles;

		// The store receives the same inventory object as the menu.
		GameObject inventoryObject = MakeInventory("Inventory");
		menu.inventory = inventoryObject;

		menu.vehicleSelect = Make("Vehicle Select");
		menu.vehicleSelect.AddComponent<AudioSource>();
		VehicleSelectMenu select = menu.vehicleSelect.AddComponent<VehicleSelectMenu>();
		select._garageMenu = menuObject;
		select._vehicles = vehicles;
		select.vehicleNames = VehicleNames;
		select.backButtonSkin = Placeholder<GUISkin>("Back Button");
		select.selectButtonSkin = Placeholder<GUISkin>("Select Button");
		select.smooth = 5;
		// The selector stays inactive, so none of its messages run until something activates its
		// object.
		menu.vehicleSelect.SetActive(false);

		menu.buyVehicle = Make("Buy Vehicle");
		menu.buyVehicle.AddComponent<AudioSource>();
		BuyVehicle store = menu.buyVehicle.AddComponent<BuyVehicle>();
		store.inventory = inventoryObject;
		store._garageMenu = menuObject;
		store._vehicles = vehicles;
		store.vehicleNames = VehicleNames;
		store.vehiclePrices = VehiclePrices;
		store.backButtonSkin = Placeholder<GUISkin>("Back Button");
		store.selectButtonSkin = Placeholder<GUISkin>("Select Button");
		store.smooth = 5;
		// The store is built inactive in the same way.
		menu.buyVehicle.SetActive(false);

		// The garage's loading elements remain disabled, as Loading leaves them.
		Loading(out menu.loadingText, out menu.loadingTexture);
	}

	/// <summary>
	/// A race: the player and two opponents behind the start gate, fourteen checkpoints along the
	/// track, the opponents' finish point and the player's finish line. "Level", the free drive,
	/// has no countdown and adds the garage trigger, the arrow, gold, experience and their pickups.
	/// </summary>
	static void Race(string sceneName)
	{
		GameObject settingsObject = Make("Level Settings", "LevelSettings");
		settingsObject.AddComponent<AudioSource>();
		LevelSettings settings = settingsObject.AddComponent<LevelSettings>();

		Make("Start Gate");
		GameObject player = Car("Player Car", "Player", 0);
		// In every scene but the free drive, the player's rigidbody starts with all movement and
		// rotation frozen.
		if (sceneName != "Level") player.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
		// The opponents sit 5 units to each side of the player at the start.
		GameObject opponent1 = Car("Opponent 1", "Opponent 1", -5);
		GameObject opponent2 = Car("Opponent 2", "Opponent 2", 5);
		// Opponent driving starts disabled.
		opponent1.AddComponent<CarAIControl>().enabled = false;
		opponent2.AddComponent<CarAIControl>().enabled = false;

		GameObject raceObject = Make("Race");
		RacerPosition positions = raceObject.AddComponent<RacerPosition>();
		// The player is racer 0. The four arrays below are sized 3 to match this order one slot
		// per racer.
		positions.racers = new[] { player, opponent1, opponent2 };
		positions.racerPositions = new string[3];
		positions.distanceBetween = new float[3];
		positions.racersCurrentTarget = new int[3];
		positions.nextCheckPoint = new GameObject[3];
		positions.positionSkin = Placeholder<GUISkin>("Position");
		positions.checkPoints = new GameObject[14];
		// Checkpoint i sits at z = 100 × (i + 1), from 100 for the first to 1400 for the
		// fourteenth. Each reports to the race object.
		for (int i = 0; i < 14; i++)
		{
			positions.checkPoints[i] = Make("Checkpoint " + (i + 1));
			positions.checkPoints[i].transform.position = new Vector3(0, 0, 100 * (i + 1));
			RacePositionCheckPoint checkPoint = positions.checkPoints[i].AddComponent<RacePositionCheckPoint>();
			checkPoint.checkPoint = true;
			checkPoint.raceController = raceObject;
		}
		// The race object with its position tracker starts inactive; every RaceSettings below
		// points to it.
		raceObject.SetActive(false);

		GameObject aiFinish = Make("AI Finish");
		// The opponents' finish point and the player's finish line share z = 1500, 100 past the
		// last checkpoint.
		aiFinish.transform.position = new Vector3(0, 0, 1500);
		RacePositionCheckPoint aiFinishPoint = aiFinish.AddComponent<RacePositionCheckPoint>();
		aiFinishPoint.AI_FinishPoint = true;
		aiFinishPoint.raceController = raceObject;
		aiFinishPoint.car1 = opponent1;
		aiFinishPoint.car2 = opponent2;

		GameObject finish = Make("Finish");
		finish.transform.position = new Vector3(0, 0, 1500);
		finish.AddComponent<Event_FollowWaypoints_Waypoints>().isEventFinish = true;

		GameObject timer = Make("Timer");
		GameTime time = timer.AddComponent<GameTime>();
		time.gameTimeSkin = Placeholder<GUISkin>("Time");
		time.textScaleSlider = 20;
		time.displayDecimalValues = 2;
		time.timePosXslider = 0.4f; time.timePosYslider = 0.02f; time.timeBoxWidthSlider = 0.2f; time.timeBoxHeightSlider = 0.08f;
		// The timer starts inactive and is handed to the level settings below.
		timer.SetActive(false);

		GameObject carGUI = Make("Car GUI");
		GameObject menuObject = Make("In Game Menu");
		InGameMenu menu = menuObject.AddComponent<InGameMenu>();
		menu.backButtonSkin = Placeholder<GUISkin>("Back Button");
		GameObject menuImage = Make("Menu Image");
		menuImage.transform.position = new Vector3(0.5f, 0.5f, 0);
		menu.menuTexture = menuImage.AddComponent<GUITexture>();
		menu.menuTexture.texture = Placeholder<Texture2D>("Pause Menu");

		settings.raceDetails.timeToStartSkin = Placeholder<GUISkin>("Countdown");
		// One empty standing per racer.
		settings.raceDetails.finalStandings = new[] { "", "", "" };
		settings.raceComponents.timer = timer;
		// These two objects are the ones listed to be switched off when the race ends.
		settings.raceComponents.disableAtEnd = new[] { carGUI, menuObject };
		settings.raceComponents.raceOverSkin = Placeholder<GUISkin>("Race Over");
		settings.raceComponents.starSkin = Placeholder<GUISkin>("Stars");
		settings.raceComponents.frameSkin = Placeholder<GUISkin>("Frame");
		// Every race name gets the same entry: this scene's race object, a 3 s countdown and
		// rewards of 1000, 500 and 250. The settings therefore hold all ten races whichever scene
		// is built.
		foreach (string race in RaceNames)
			settings.raceSettings.Add(new RaceSettings { raceName = race, race = raceObject, timeToStart = 3, introAudio = Placeholder<AudioClip>("Intro"), firstPlace = 1000, secondPlace = 500, thirdPlace = 250 });
		Loading(out settings.raceComponents.loadingText, out settings.raceComponents.loadingTexture);

		// Only the free drive gets the extra objects, and they reuse the race's loading elements
		// rather than making new ones.
		if (sceneName == "Level") FreeDrive(settings.raceComponents.loadingText, settings.raceComponents.loadingTexture);
	}

	/// <summary>
	/// Program's enter command needs the collider to report a trigger entry, and the rigidbody is
	/// what the player's constraints are set on.
	/// </summary>
	static GameObject Car(string name, string tag, float x)
	{
		GameObject car = Make(name, tag);
		car.transform.position = new Vector3(x, 0, 0);
		car.AddComponent<Rigidbody>();
		car.AddComponent<Collider>();
		return car;
	}

	/// <summary>The gold box, top right.</summary>
	static GameObject MakeInventory(string name)
	{
		// Called twice, for the garage's "Inventory" and the free drive's "STK_Inventory". Each
		// call makes a separate object with identical layout.
		GameObject go = Make(name);
		Inventory inventory = go.AddComponent<Inventory>();
		inventory.textScaleSlider = 0.05f;
		inventory.goldPosXslider = 0.7f; inventory.goldPosYslider = 0.03f; inventory.goldBoxWidthSlider = 0.25f; inventory.goldBoxHeightSlider = 0.1f;
		return go;
	}

	static void FreeDrive(GUIText loadingText, GUITexture loadingTexture)
	{
		// For example, "enter "Garage Trigger" Player" moves the player car to (50, 0, 50) and
		// sends this trigger OnTriggerEnter.
		GameObject garage = Make("Garage Trigger", "Garage");
		garage.transform.position = new Vector3(50, 0, 50);
		LoadGarage load = garage.AddComponent<LoadGarage>();
		// The garage loader shows the same loading text and image that Race made for the level
		// settings.
		load.loadingText = loadingText;
		load.loadingTexture = loadingTexture;

		Make("Arrow").AddComponent<EventCompass>().lookupFinishPoint = true;

		MakeInventory("STK_Inventory");

		// The prefab stays out of the scene: it is not found by lookups and gets no messages. The
		// experience system receives its transform as the template to copy in.
		GameObject plus = EngineHost.Prefab("Exp Plus");
		plus.transform.localScale = new Vector3(0.1f, 0.05f, 1);
		plus.AddComponent<GUIText>();
		plus.AddComponent<ScrollingFadeText>();
		STK_ExperienceAndLevelSystem experience = Make("STK_Exeperiene and Level System").AddComponent<STK_ExperienceAndLevelSystem>();
		// Ten increasing values, from 5 up to 275.
		experience.characterLevelSystem = new[] { 5, 15, 30, 50, 75, 105, 140, 180, 225, 275 };
		experience.experienceSkin = Placeholder<GUISkin>("Experience");
		experience.expPlusGuiPrefab = plus.transform;
		experience.xLocationExpPlus = 0.5f;
		experience.yLocationExpPlus = 0.5f;
		experience.textScaleSlider = 0.04f;
		experience.xpPosXslider = 0.02f; experience.xpPosYslider = 0.2f; experience.xpBoxWidthSlider = 0.2f; experience.xpBoxHeightSlider = 0.07f;
		experience.xpToLevelPosXslider = 0.02f; experience.xpToLevelPosYslider = 0.28f; experience.xpToLevelBoxWidthSlider = 0.2f; experience.xpToLevelBoxHeightSlider = 0.07f;
		experience.levelPosXslider = 0.02f; experience.levelPosYslider = 0.36f; experience.levelBoxWidthSlider = 0.2f; experience.levelBoxHeightSlider = 0.07f;

		// Each gold pickup is set to 25.
		Make("Gold").AddComponent<STK_GoldPickUp>().goldPickUpAmount = 25;
		Make("Experience").AddComponent<ExperiencePickup>();
	}
}
