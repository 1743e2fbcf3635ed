// The start: it does the engine's part. It loads the game scene, feeds the mouse from the commands
// on standard input and shows what is on screen. Arguments: players (1 or 2), the first and
// second player's names, and ipad for the tall screen.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class Program {

	public static GameObject gamePlay;
	public static PanelScript panel;
	public static IAPManager store;

	public static void Main(string[] args) {
		// Any first argument but "2", or none, gives the one-player game against the computer.
		GLOBAL.isSinglePlayer = args.Length == 0 || args[0] != "2";
		GLOBAL.strFirstPlayerName = args.Length > 1 ? args[1] : "Player 1";
		GLOBAL.strSecondPlayerName = args.Length > 2 ? args[2] : "Player 2";
		// Only arguments after the first are searched for "ipad".
		GLOBAL.isIpad = Array.IndexOf(args, "ipad") > 0;
		// The scene is loaded and settled before the first command is read. The loop ends at end
		// of input.
		loadScene();
		string line;
		while ((line = Console.ReadLine()) != null) {
			run(line);
		}
	}

	/// <summary>
	/// The game scene: dot spacing 1, so the dot in column c, row r is at screen point (c, 6-r).
	/// Each object is made off, given its fields, then turned on, as the engine loads a scene.
	/// </summary>
	public static void loadScene() {
		// Made first. The stub camera sets Camera.main as it is built.
		make("Main Camera").AddComponent<Camera>();

		// Made off so its three sources are set before SetActive(true) wakes it.
		GameObject sound = make("SoundManager", false);
		SoundManager sounds = sound.AddComponent<SoundManager>();
		sounds.backgroundSound = make("BackgroundSound").AddComponent<AudioSource>();
		sounds.boxCompleteSound = make("BoxCompleteSound").AddComponent<AudioSource>();
		sounds.levelCompleteSound = make("LevelCompleteSound").AddComponent<AudioSource>();
		sound.SetActive(true);

		// Kept off while its fields are filled. SetActive(true) then runs Awake and OnEnable with
		// every reference in place.
		gamePlay = make("GamePlay", false);
		GamePlay game = gamePlay.AddComponent<GamePlay>();
		// Column 0, rows 0 and 1 in the layout above, one unit apart.
		game.initialpos1 = make("InitialPos1", true, 0, 6).transform;
		game.initialpos2 = make("InitialPos2", true, 0, 5).transform;
		// Prefabs sit outside the scene and are never woken. Instantiate copies their components,
		// so every dot copy gets a DotInfo and a 1-by-1 collider that Physics.Raycast can hit.
		game.dotPrefab = Engine.prefab("Dot");
		game.dotPrefab.AddComponent<DotInfo>();
		game.dotPrefab.AddComponent<BoxCollider>();
		game.smallBluePrefab = Engine.prefab("BlueEdge");
		game.smallRedPrefab = Engine.prefab("RedEdge");
		game.blueBoxPrefab = Engine.prefab("BlueBox");
		game.redBoxPrefab = Engine.prefab("RedBox");
		game.bigBlue = make("BigBlue", false);
		game.bigRed = make("BigRed", false);
		game.BluePlrCounter = make("BluePlrCounter").AddComponent<tk2dTextMesh>();
		game.RedPlrCounter = make("RedPlrCounter").AddComponent<tk2dTextMesh>();
		game.blueCounterText = make("BlueCounterText").AddComponent<Text>();
		game.redCounterText = make("RedCounterText").AddComponent<Text>();
		game.player1Name = make("Player1Name").AddComponent<tk2dTextMesh>();
		game.player2Name = make("Player2Name").AddComponent<tk2dTextMesh>();
		game.winnerName = make("WinnerName").AddComponent<tk2dTextMesh>();
		game.playerturn = make("PlayerTurn");
		game.helpButton = make("HelpButton");
		game.gameWon = make("GameWon", false);
		game.gameLost = make("GameLost", false);
		game.gameDraw = make("GameDraw", false);
		game.soundButton = make("SoundButton");
		game.soundButton.AddComponent<tk2dUIToggleButton>();
		gamePlay.SetActive(true);

		GameObject storeObject = make("IAPManager", false);
		store = storeObject.AddComponent<IAPManager>();
		store.removeAds = make("RemoveAds");
		storeObject.SetActive(true);

		panel = make("Panel").AddComponent<PanelScript>();
		panel.popup = make("Popup", false);

		GameManager menus = make("GameManager").AddComponent<GameManager>();
		menus.TopMenu = make("TopMenu", true, 3, 8).transform;
		menus.BottomMenu = make("BottomMenu", true, 3, -2).transform;
		// The first frame calls Start on each behaviour in the order made. More frames run while
		// any coroutine waits.
		Engine.settle();
	}

	/// <summary>
	/// The public constructor puts the object in the scene list. An object made off is not woken
	/// here.
	/// </summary>
	static GameObject make(string name, bool active = true, float x = 0, float y = 0) {
		GameObject obj = new GameObject(name);
		obj.transform.position = new Vector3(x, y, 0);
		obj.SetActive(active);
		return obj;
	}

	/// <summary>
	/// Runs one command, then frames until nothing waits.
	/// </summary>
	public static void run(string line) {
		string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		float[] at = new float[4];
		// A drag needs exactly five words and four numbers in invariant form, such as "drag 1 3 1
		// 2.6". If any number fails to parse, the line falls to the switch, which prints usage.
		bool isDrag = word.Length == 5 && word[0] == "drag";
		for (int i = 0; isDrag && i < 4; i++) {
			isDrag = float.TryParse(word[i + 1], NumberStyles.Float, CultureInfo.InvariantCulture, out at[i]);
		}
		if (isDrag) {
			// Press at the start, move held to the end, then release. Input.setMouse derives the
			// press and release edges from the previous held state.
			mouse(at[0], at[1], true);
			mouse(at[2], at[3], true);
			mouse(at[2], at[3], false);
		} else {
			// Trimmed, so spaces around a command word still match.
			switch (line.Trim()) {
			case "show": show(); break;
			case "MoreGames": panel.MoreGames(); break;
			case "OpenLeaderboard": panel.OpenLeaderboard(); break;
			case "OpenAchievements": panel.OpenAchievements(); break;
			case "OpenPopup": panel.OpenPopup(); break;
			case "BuyNoAds": store.BuyNoAds(); break;
			// Off then on runs OnDisable then OnEnable, not Awake, which starts a new game on the
			// same objects.
			case "restart": gamePlay.SetActive(false); gamePlay.SetActive(true); break;
			default:
				Console.WriteLine("usage: drag X1 Y1 X2 Y2 | show | MoreGames | OpenLeaderboard | OpenAchievements | OpenPopup | BuyNoAds | restart");
				// An unknown line runs no frames.
				return;
			}
		}
		Engine.settle();
	}

	/// <summary>
	/// One frame per mouse state, so each press, move and release reaches its own Update.
	/// </summary>
	static void mouse(float x, float y, bool button) {
		Input.setMouse(x, y, button);
		Engine.frame();
	}

	static void show() {
		// Engine.objects holds scene objects in creation order. Prefabs are never in it, and
		// inactive objects are skipped.
		foreach (GameObject obj in Engine.objects) {
			if (obj.activeSelf) {
				Transform at = obj.transform;
				// A text mesh's text comes first. UI Text is read only when that is missing or
				// null.
				string text = obj.GetComponent<tk2dTextMesh>()?.text ?? obj.GetComponent<Text>()?.text;
				Console.WriteLine(obj.name + " at " + at.position + " turn " + at.eulerAngles.z.ToString(CultureInfo.InvariantCulture)
					+ " scale " + at.localScale + (text == null ? "" : " text \"" + text + "\""));
			}
		}
	}
}
