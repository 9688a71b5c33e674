// The example host: it does the engine host's part and no more. It builds the objects each scene's
// scripts look up, runs the stand-in's frame loop, and turns typed commands into input:
// tap NAME, wait SECONDS, load SCENE. After each command it prints what is on screen.
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Load empties EngineHost's object list, resets the models, camera and button-slot counter, builds
/// one scene's objects in a fixed order and runs its first frame with no press. Command turns tap
/// into one pressed frame at the centre of the named button, wait into sixty unpressed frames per
/// second, and load into Load, then returns Screenline. Every frame after a scene's first goes
/// through Host.Frame, which loads any level a script asked for only after that frame has finished.
/// Screenline walks objects in creation order, so the order of its words follows the order the
/// scene builders create them.
/// </summary>
public static class Host {
	public static string scene;
	static GameObject[] models;
	static GameObject camera;
	static int slot;

	public static void Main(string[] args) {
		Load(args.Length > 0 ? args[0] : "characterselection");
		Console.WriteLine(Screenline());
		string line;
		while ((line = Console.ReadLine()) != null)
			Console.WriteLine(Command(line));
	}

	public static string Command(string line) {
		string[] words = line.Split(' ');
		if (words[0] == "tap") {
			// The object is matched only by name and GUITexture, not by whether it is shown, and
			// the first match in creation order wins.
			GameObject o = EngineHost.objects.FirstOrDefault(g => g.name == words[1] && g.guiTexture != null);
			if (o == null)
				return "nothing named " + words[1] + " to tap";
			Rect r = o.guiTexture.GetScreenRect();
			// For the button in slot 1 the rect starts at 0.25*720 = 180 and 0, so the tap lands
			// at (230, 50).
			Frame(true, new Vector3(r.x + r.width / 2, r.y + r.height / 2, 0));
		}
		if (words[0] == "wait")
			for (int i = 0; i < float.Parse(words[1]) * 60; i++)
				Frame(false, Input.mousePosition);
		if (words[0] == "load")
			Load(words[1]);
		return Screenline();
	}

	static void Frame(bool down, Vector3 mouse) {
		EngineHost.Frame(down, mouse);
		string level = EngineHost.levelToLoad;
		// The request is cleared before loading so the same level is not loaded again on every
		// later frame.
		EngineHost.levelToLoad = null;
		if (level != null)
			Load(level);
	}

	// Loads a scene of the project and runs its first frame; the scripts' static state stays.
	public static void Load(string name) {
		EngineHost.Clear();
		scene = name;
		models = null;
		camera = null;
		slot = 0;
		if (name == "characterselection")
			CharacterSelectionScene();
		else if (name == "game")
			GameScene();
		else {
			// Host.scene already holds the name, so loads of menu, store or boardselection still
			// show in scene, over an empty screen.
			Console.WriteLine("scene " + name + " is not in this project: type load characterselection or load game");
			return;
		}
		// (-1, -1) lies outside every button rect, so the first frame taps nothing.
		EngineHost.Frame(false, new Vector3(-1, -1, 0));
	}

	static void CharacterSelectionScene() {
		foreach (string name in new[] { "plus", "left", "right", "back", "buy1", "buy2", "buy3", "buy4", "buy5", "buy6", "coins", "play_btn" })
			Button(name, null);
		Text("coinstext", null);
		models = Models(true);
		GameObject o = new GameObject("characterselection");
		o.AddComponent<AudioSource>();
		CharacterSelection c = o.AddComponent<CharacterSelection>();
		c.players = models;
		c.play = Tex("play");
		c.buy = Tex("buy");
		c.swipesound = new AudioClip { name = "swipesound" };
	}

	static void GameScene() {
		camera = new GameObject("camera");
		camera.tag = "MainCamera";
		GameObject player = new GameObject("player");
		player.tag = "Player";
		player.AddComponent<Player>();
		models = Models(false);
		for (int i = 1; i <= 3; i++) {
			GameObject coin = new GameObject("coin" + i);
			// Coins sit at z 15, 60 and 135.
			coin.transform.position = new Vector3(0, 0, i * i * 15);
			coin.AddComponent<Coin>();
		}
		// helpbg still uses up slot 0 before being moved to the screen's middle.
		Button("helpbg", null).transform.position = new Vector3(0.5f, 0.5f, 0);
		GameObject gameui = new GameObject("gameui");
		foreach (string name in new[] { "cam", "pause", "distancebg", "scorebg", "coinsbg", "x_disply" })
			Button(name, gameui);
		foreach (string name in new[] { "distance", "score", "tcoins", "coinmultiplier" })
			Text(name, gameui);
		GameObject pausemenu = new GameObject("pausemenu");
		foreach (string name in new[] { "soundbutton", "pause_bg", "continue_btn", "home_btn" })
			Button(name, pausemenu);
		InGameUi ui = new GameObject("ingameui").AddComponent<InGameUi>();
		ui.gameui = gameui;
		ui.pausemenu = pausemenu;
		ui.help1 = Tex("help1");
		ui.help2 = Tex("help2");
		ui.soundon = Tex("soundon");
		ui.soundoff = Tex("soundoff");
		InGamePlayer p = new GameObject("ingameplayer").AddComponent<InGamePlayer>();
		p.player = models;
		p.boards = new[] { Tex("board1"), Tex("board2"), Tex("board3") };
	}

	// Each button gets its own cell of a four-column grid, so one tap hits one button.
	static GameObject Button(string name, GameObject parent) {
		GameObject o = new GameObject(name);
		if (parent != null)
			o.transform.parent = parent.transform;
		// Slot 5 gives (0.25, 0.1), i.e. (180, 128) pixels; with 100-pixel insets, columns 180 and
		// rows 128 apart never overlap.
		o.transform.position = new Vector3(slot % 4 * 0.25f, slot / 4 * 0.1f, 0);
		slot++;
		GUITexture t = o.AddComponent<GUITexture>();
		t.pixelInset = new Rect(0, 0, 100, 100);
		// The texture carries the button's name so that Screenline can print it.
		t.texture = Tex(name);
		return o;
	}

	static void Text(string name, GameObject parent) {
		GameObject o = new GameObject(name);
		if (parent != null)
			o.transform.parent = parent.transform;
		o.AddComponent<GUIText>();
	}

	static GameObject[] Models(bool firstShown) {
		GameObject[] all = new GameObject[6];
		for (int i = 0; i < 6; i++) {
			all[i] = new GameObject("player" + (i + 1));
			all[i].SetActive(firstShown && i == 0);
			GameObject board = new GameObject("board");
			board.transform.parent = all[i].transform;
			// Screenline reads this first child's renderer for the board texture; it shows no
			// board until something sets mainTexture.
			board.AddComponent<Renderer>();
		}
		return all;
	}

	static Texture Tex(string name) {
		return new Texture { name = name };
	}

	// Each shown GUIText's text, each shown GUITexture's texture, the shown model and its board,
	// and in the game the camera's rotation.
	public static string Screenline() {
		string line = "";
		foreach (GameObject o in EngineHost.objects.Where(o => o.activeInHierarchy)) {
			if (o.guiText != null)
				line += o.name + ":" + o.guiText.text + " ";
			if (o.guiTexture != null && o.guiTexture.enabled)
				line += o.guiTexture.texture.name + " ";
		}
		// active is the model's own flag, ignoring its parents.
		GameObject model = models == null ? null : models.FirstOrDefault(m => m.active);
		if (model != null) {
			Texture board = model.transform.Cast<Transform>().First().renderer.material.mainTexture;
			line += "model:" + model.name + (board == null ? "" : " board:" + board.name);
		}
		if (camera != null)
			line += " camera:" + camera.transform.rotation;
		return "[" + scene + "] " + line.Trim();
	}
}
