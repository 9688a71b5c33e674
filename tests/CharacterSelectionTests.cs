/*
 * These xUnit tests drive the character selection scene through Host commands and read the printed
 * screen line, Host.scene and PlayerPrefs. The constructor runs before each test, so each one
 * starts with no saved prefs file, player2buyed reset and a freshly loaded scene.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class CharacterSelectionTests {
	public CharacterSelectionTests() {
		File.Delete("PlayerPrefs.txt");
		CharacterSelection.player2buyed = 0;
		Host.Load("characterselection");
	}

	[Fact]
	public void LeftAndRightBrowseTheSixModelsWithTheSwipeSound() {
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		Assert.EndsWith("buy2 coins buy coinstext:0 model:player2", Host.Command("tap right"));
		Assert.Contains("AudioSource plays swipesound", output.ToString());
		Assert.EndsWith("coins play coinstext:0 model:player1", Host.Command("tap left"));
		Assert.EndsWith("model:player1", Host.Command("tap left"));
		for (int i = 0; i < 6; i++)
			Host.Command("tap right");
		Assert.EndsWith("buy6 coins buy coinstext:0 model:player6", Host.Command("tap right"));
		// Ten taps give seven sounds: a left at player1 and the two rights at player6 do not play
		// it.
		Assert.Equal(7, output.ToString().Split("plays swipesound").Length - 1);
	}

	[Fact]
	public void PlayOnALockedCharacterBuysItWithEnoughCoinsAndKeepsItAfterARestart() {
		PlayerPrefs.SetInt("score", 45000);
		Host.Load("characterselection");
		Host.Command("tap right");
		Host.Command("tap play_btn");
		// The 45000 saved coins less the 30000 price leave 15000; the store test shows 29999 is
		// too few.
		Assert.Equal(15000, PlayerPrefs.GetInt("score"));
		Assert.Equal(1, PlayerPrefs.GetInt("player2buyed"));
		Assert.EndsWith("coins play coinstext:15000 model:player2", Host.Command("wait 0.1"));
		Assert.Equal("characterselection", Host.scene);

		// Resetting the static stands in for a restart, so ownership must come back from
		// PlayerPrefs.
		CharacterSelection.player2buyed = 0;
		Host.Load("characterselection");
		Assert.EndsWith("coins play coinstext:15000 model:player2", Host.Command("tap right"));
		Host.Command("tap play_btn");
		Host.Command("wait 0.6");
		Assert.Equal("boardselection", Host.scene);
	}

	[Fact]
	public void PlayOnALockedCharacterWithoutEnoughCoinsOpensTheStore() {
		PlayerPrefs.SetInt("score", 29999);
		Host.Command("tap right");
		Host.Command("tap play_btn");
		Assert.Equal("store", Host.scene);
		Assert.Equal(29999, PlayerPrefs.GetInt("score"));
		Assert.Equal(0, PlayerPrefs.GetInt("player2buyed"));
	}

	[Fact]
	public void PlayOnAnOwnedCharacterLoadsBoardSelectionAfterHalfASecond() {
		Host.Command("tap play_btn");
		// 0.4 s and then 0.6 s in total bracket the half-second delay.
		Host.Command("wait 0.4");
		Assert.Equal("characterselection", Host.scene);
		Host.Command("wait 0.2");
		Assert.Equal("boardselection", Host.scene);
	}

	[Fact]
	public void BackLoadsTheMenuAndPlusTheStore() {
		Host.Command("tap back");
		Assert.Equal("menu", Host.scene);
		Host.Load("characterselection");
		Host.Command("tap plus");
		Assert.Equal("store", Host.scene);
	}
}
