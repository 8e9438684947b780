/*
 * Runs the example session through Program.Run and checks the saved end state: back in the garage
 * with car 2 bought and chosen, gold spent to 0 and two stars.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class SessionTests : EngineTest
{
	[Fact]
	public void TheReadmeSessionWinsBuysAndChoosesACar()
	{
		using (StreamReader session = new StreamReader("../../../../example/session.txt"))
			Program.Run(session);
		Assert.Equal("Garage", Application.loadedLevelName);
		Assert.Equal(0, PlayerPrefs.GetInt("unlockedCar_1", 0));
		Assert.Equal(1, PlayerPrefs.GetInt("unlockedCar_2", 0));
		Assert.Equal(0, PlayerPrefs.GetInt("gold"));
		Assert.Equal(2, PlayerPrefs.GetInt("_playerVehicle"));
		Assert.Equal(2, PlayerPrefs.GetInt("starCount0"));
	}
}
