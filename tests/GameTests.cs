/*
 * These xUnit tests load the game scene through Host and check the help screen, the run, the HUD,
 * pause, the camera toggle, coin saving and the magnet. The constructor deletes saved prefs and
 * resets time scale, sound, magnet, score, coins and the chosen player and board, because these
 * statics outlive Host.Load and every test would otherwise inherit the previous one's values.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class GameTests {
	public GameTests() {
		File.Delete("PlayerPrefs.txt");
		Time.timeScale = 1;
		Menu.sound = true;
		Coin.magnet = false;
		Player.score = Player.tcoins = 0;
		CharacterSelection.player = 1;
		BoardSelection.board = 1;
	}

	[Fact]
	public void TheChosenModelIsShownWearingTheChosenBoard() {
		CharacterSelection.player = 3;
		BoardSelection.board = 2;
		Host.Load("game");
		Assert.Contains("model:player3 board:board2", Host.Screenline());
	}

	[Fact]
	public void TheHelpCoversTwoSecondsThenTheRunStartsAndTheHudFollowsIt() {
		Player.score = 7;
		Player.tcoins = 3;
		Host.Load("game");
		// At 1.9 s the help screen still shows and the player has not moved; by 2.1 s it is gone
		// and the speed is 8.
		Assert.StartsWith("[game] helpbg", Host.Command("wait 1.9"));
		Assert.Equal(0, Player.forwardspeed);
		Assert.DoesNotContain("helpbg", Host.Command("wait 0.2"));
		Assert.Equal(8, Player.forwardspeed);
		string line = Host.Command("wait 1");
		float z = GameObject.Find("player").transform.position.z;
		// One second at 8 units per second gives about 8; the 7.5 bound leaves room for frames
		// that fall before the run starts.
		Assert.True(z > 7.5f);
		// The distance shown is z halved and truncated, so z = 7.9 shows 3.
		Assert.Contains("distance:" + (int)(z * 0.5f) + " score:7 tcoins:3", line);
	}

	[Fact]
	public void TheCameraButtonTogglesTheYawedCamera() {
		Host.Load("game");
		Assert.EndsWith("camera:(0, -0.25, 0, 0.9)", Host.Command("tap cam"));
		Assert.True(SmoothFollow2D.cam);
		Assert.EndsWith("camera:(0, 0, 0, 1)", Host.Command("tap cam"));
		Assert.False(SmoothFollow2D.cam);
	}

	[Fact]
	public void PauseStopsTheRunAndItsMenuTogglesSoundContinuesAndGoesHome() {
		Host.Load("game");
		Host.Command("wait 3");
		Host.Command("tap soundbutton");
		Assert.True(Menu.sound);
		Assert.StartsWith("[game] soundon pause_bg continue_btn home_btn model", Host.Command("tap pause"));
		float z = GameObject.Find("player").transform.position.z;
		Host.Command("wait 1");
		Assert.Equal(z, GameObject.Find("player").transform.position.z);
		Assert.StartsWith("[game] soundoff", Host.Command("tap soundbutton"));
		Assert.False(Menu.sound);
		// Turning sound off sets the listener's volume to zero.
		Assert.Equal(0, AudioListener.volume);
		Host.Command("tap continue_btn");
		Assert.Equal(1, Time.timeScale);
		Assert.StartsWith("[game] cam pause distancebg", Host.Command("wait 0.1"));
		Host.Command("tap pause");
		Host.Command("tap home_btn");
		Assert.Equal("menu", Host.scene);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void SaveScoreAddsToTheCoinsThatCharacterSelectionShows() {
		PlayerPrefs.SetInt("score", 100);
		Player.score = 50;
		Host.Load("game");
		InGameUi.instance.SaveScore();
		Host.Load("characterselection");
		// The saved 100 plus the run's 50 score make 150.
		Assert.Contains("coinstext:150", Host.Screenline());
	}

	[Fact]
	public void TheCoinMultiplierShowsTwoAndOne() {
		Host.Load("game");
		InGameUi.instance.CoinMultiper2X();
		Assert.Contains("coinmultiplier:2 X", Host.Screenline());
		InGameUi.instance.CoinMultiper1X();
		Assert.Contains("coinmultiplier:1 X", Host.Screenline());
	}

	[Fact]
	public void TheMagnetPullsOnlyCoinsWithinFiftyUnits() {
		Host.Load("game");
		Coin.magnet = true;
		// Two frames run; coin1 at 15 is pulled toward the player at z 0.
		Host.Command("wait 0.02");
		Assert.True(GameObject.Find("coin1").transform.position.z < 15);
		// coin2 sits 60 units away, beyond the fifty-unit reach, so it stays put.
		Assert.Equal(60, GameObject.Find("coin2").transform.position.z);
	}
}
