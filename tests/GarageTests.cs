/*
 * Drives the Garage scene with simulated clicks and frames, then checks the drawn labels, live
 * objects and saved PlayerPrefs values. Open loads the scene, runs one frame so the menu buttons
 * exist, taps a mode and waits out its transition. Arrow then steps through the race picker, the
 * vehicle menu or the store.
 */
using UnityEngine;
using Xunit;

public class GarageTests : EngineTest
{
	/// <summary>
	/// Runs one frame after the click so the next checks see the redrawn menu.
	/// </summary>
	static void Tap(string text, int index = 0)
	{
		Click(text, index);
		EngineHost.Frame();
	}

	static void Open(string mode, int frames)
	{
		LoadScene("Garage");
		EngineHost.Frame();
		Tap(mode);
		EngineHost.Frames(frames);
	}

	/// <summary>
	/// Arrows are the only buttons drawn with a single space as their text, so the list holds just
	/// the arrows visible in the last frame.
	/// </summary>
	static System.Collections.Generic.List<EngineHost.Drawing> Arrows()
	{
		return EngineHost.Drawn.FindAll(d => d.kind == "Button" && d.text == " ");
	}

	static void Arrow(int index)
	{
		Rect r = Arrows()[index].rect;
		EngineHost.Click(r.x + r.width / 2, r.y + r.height / 2);
		EngineHost.Frames(2);
	}

	/// <summary>
	/// 12.3456 is drawn to three decimals as 12.346. Canyon Loop has no saved time or stars, so its
	/// label ends after the colon and no star-style labels are drawn.
	/// </summary>
	[Fact]
	public void RacePickerShowsBestTimeStarsAndMovesWithTheArrows()
	{
		PlayerPrefs.SetFloat("bestTime0", 12.3456f);
		PlayerPrefs.SetInt("starCount0", 2);
		Open("Races", 120);
		GarageMenu menu = Find("Garage Menu").GetComponent<GarageMenu>();
		Assert.NotNull(Drawn("Desert Run"));
		Assert.NotNull(Drawn("Best Time: \n12.346"));
		Assert.Equal(2, EngineHost.Drawn.FindAll(d => d.style == menu.starStyle).Count);
		Arrow(0);
		Assert.NotNull(Drawn("Canyon Loop"));
		Assert.NotNull(Drawn("Best Time: "));
		Assert.Empty(EngineHost.Drawn.FindAll(d => d.style == menu.starStyle));
		Tap("Back");
		Assert.NotNull(Drawn("Races"));
		Tap("Races");
		Assert.NotNull(Drawn("Desert Run"));
	}

	/// <summary>
	/// Only the forward arrow shows on Desert Run and only the back arrow on Level, the last race,
	/// so index 0 changes meaning at each end.
	/// </summary>
	[Fact]
	public void RacePickerArrowsStopAtTheirEnds()
	{
		Open("Races", 120);
		Assert.Single(Arrows());
		Arrow(0);
		Assert.Equal(2, Arrows().Count);
		Arrow(1);
		Assert.NotNull(Drawn("Level"));
		Assert.Single(Arrows());
		Arrow(0);
		Arrow(0);
		Assert.NotNull(Drawn("Desert Run"));
		Assert.Single(Arrows());
	}

	[Fact]
	public void GarageAndStoreOpenTheirMenusBackClosesThemEscapeQuits()
	{
		Open("Garage", 100);
		Assert.Null(Drawn("Races"));
		Assert.Equal(38.4f, Drawn("Garage").rect.x, 1);
		Assert.NotNull(Drawn("Select\nVehicle"));
		Tap("Back");
		Assert.Null(Find("Vehicle Select"));
		Tap("Store");
		Assert.NotNull(Drawn("In\nGarage"));
		Tap("Back");
		Assert.Null(Find("Buy Vehicle"));
		Assert.NotNull(Drawn("Races"));
		EngineHost.Key(KeyCode.Escape);
		EngineHost.Frame();
		Assert.True(EngineHost.QuitRequested);
	}

	/// <summary>
	/// The vehicle list wraps: back from Buggy gives Racer, and three forward steps reach Pickup,
	/// which is saved as 2. Leaving with Back after browsing to Coupe shows the saved Pickup again.
	/// </summary>
	[Fact]
	public void VehicleMenuCyclesChoosesAndShowsTheSavedCarOnExit()
	{
		PlayerPrefs.SetInt("unlockedCar_2", 1);
		Open("Garage", 100);
		Arrow(0);
		Assert.NotNull(Drawn("Racer"));
		Assert.Null(Find("Buggy"));
		Arrow(1);
		Arrow(1);
		Arrow(1);
		Assert.NotNull(Find("Pickup"));
		Tap("Select\nVehicle");
		Assert.Equal(2, PlayerPrefs.GetInt("_playerVehicle"));
		Assert.Null(Find("Vehicle Select"));
		Assert.NotNull(Drawn("Races"));
		Tap("Garage");
		EngineHost.Frames(100);
		Arrow(1);
		Assert.NotNull(Find("Coupe"));
		Tap("Back");
		Assert.NotNull(Find("Pickup"));
		Assert.Null(Find("Coupe"));
	}

	/// <summary>
	/// unlockedCar_1 is unset, so Hatchback's button reads Locked and tapping it leaves the saved
	/// vehicle at 0.
	/// </summary>
	[Fact]
	public void LockedVehicleCannotBeChosen()
	{
		Open("Garage", 100);
		Arrow(1);
		Tap("Locked");
		Assert.Equal(0, PlayerPrefs.GetInt("_playerVehicle"));
		Assert.NotNull(Find("Vehicle Select"));
		Assert.NotNull(Find("Hatchback"));
	}

	/// <summary>
	/// 600 - 500 for Pickup leaves 100. Prices are drawn with six leading spaces and thousands
	/// separators.
	/// </summary>
	[Fact]
	public void StoreCyclesCarsAndBuysWithEnoughGold()
	{
		PlayerPrefs.SetInt("gold", 600);
		Open("Store", 100);
		Arrow(0);
		Assert.NotNull(Drawn("Racer"));
		Assert.NotNull(Drawn("      20,000"));
		Arrow(1);
		Assert.NotNull(Drawn("In\nGarage"));
		Arrow(1);
		Arrow(1);
		Assert.NotNull(Drawn("      500"));
		Tap("Buy");
		Assert.Equal(1, PlayerPrefs.GetInt("unlockedCar_2"));
		Assert.Equal(100, PlayerPrefs.GetInt("gold"));
		Assert.NotNull(Drawn("In\nGarage"));
		Assert.NotNull(Drawn("      100"));
	}

	[Fact]
	public void PurchaseWithoutEnoughGoldChangesNothing()
	{
		PlayerPrefs.SetInt("gold", 499);
		Open("Store", 100);
		Arrow(1);
		Arrow(1);
		Tap("Buy");
		Assert.Equal(0, PlayerPrefs.GetInt("unlockedCar_2"));
		Assert.Equal(499, PlayerPrefs.GetInt("gold"));
		Assert.NotNull(Drawn("Buy"));
		Assert.NotNull(Drawn("      499"));
	}

	/// <summary>
	/// 12,345 + 5 = 12,350, then 12,350 - 350 = 12,000, and each result is saved at once.
	/// </summary>
	[Fact]
	public void InventoryShowsAndSavesGold()
	{
		PlayerPrefs.SetInt("gold", 12345);
		LoadScene("Garage");
		EngineHost.Frame();
		Assert.NotNull(Drawn("      12,345"));
		Find("Inventory").SendMessage("GoldPickUp", 5);
		EngineHost.Frame();
		Assert.NotNull(Drawn("      12,350"));
		Assert.Equal(12350, PlayerPrefs.GetInt("gold"));
		Find("Inventory").SendMessage("GoldDrop", 350);
		Assert.Equal(12000, PlayerPrefs.GetInt("gold"));
	}

	/// <summary>
	/// Dropping 500 from 300 stops gold at 0 instead of going negative.
	/// </summary>
	[Fact]
	public void GoldDropStopsAtZero()
	{
		PlayerPrefs.SetInt("gold", 300);
		LoadScene("Garage");
		EngineHost.Frame();
		Find("Inventory").SendMessage("GoldDrop", 500);
		Assert.Equal(0, PlayerPrefs.GetInt("gold"));
		Find("Inventory").SendMessage("GoldDrop", 10);
		EngineHost.Frame();
		Assert.Equal(0, PlayerPrefs.GetInt("gold"));
		Assert.NotNull(Drawn("      0"));
	}
}
