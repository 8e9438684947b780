/*
 * Checks two scene transitions. Startup draws a Loading text and a texture while moving on to the
 * garage, and the garage's Races and Select Race buttons open the first race.
 */
using UnityEngine;
using Xunit;

public class StartAndGarageTests : EngineTest
{
	[Fact]
	public void GameStartupShowsLoadingAndLoadsGarage()
	{
		LoadScene("Startup");
		EngineHost.Frame();
		Assert.NotNull(EngineHost.Drawn.Find(d => d.kind == "GUIText" && d.text == "Loading..."));
		Assert.NotNull(EngineHost.Drawn.Find(d => d.kind == "GUITexture"));
		Assert.Equal("Garage", Application.loadedLevelName);
	}

	[Fact]
	public void RacesThenSelectRaceLoadsTheFirstRace()
	{
		LoadScene("Garage");
		EngineHost.Frame();
		Click("Races");
		EngineHost.Frames(120);
		Click("Select\nRace");
		Assert.Equal(Scenes.RaceNames[0], Application.loadedLevelName);
	}
}
