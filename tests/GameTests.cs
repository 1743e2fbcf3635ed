/*
 * Plays the scene from Program.loadScene through the same entry points the host uses: Program.run
 * for whole drags and commands, or single mouse frames and Engine.frame or settle where a test
 * checks a state in the middle of a gesture. Every test starts with reset, which empties the
 * engine's scene, keeps prefs in memory, makes the store unpaid and sends Console output to a
 * StringWriter that later asserts read. Dots are indexed col*7+row in GamePlay's lists, and a side
 * flag that is true means that side is still free. The tests share static engine state, so
 * parallel runs are turned off.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test loads the start's scene and plays it with the same frames a player's drags make.
/// The dot in column c, row r is at screen point (c, 6-r).
/// </summary>
public class GameTests {

	StringWriter output = new StringWriter();

	GamePlay game { get { return GamePlay.instance; } }

	/// <summary>
	/// The globals are set before loadScene because the scene reads them as it loads.
	/// </summary>
	void reset(bool singlePlayer) {
		Engine.reset();
		Console.SetOut(output);
		GLOBAL.isSinglePlayer = singlePlayer;
		GLOBAL.strFirstPlayerName = "Ann";
		GLOBAL.strSecondPlayerName = "Bob";
		GLOBAL.isIpad = false;
	}

	void load(bool singlePlayer) {
		reset(singlePlayer);
		Program.loadScene();
	}

	/// <summary>
	/// Each drag goes through Program.run like a line of input, so it ends with settle and the
	/// computer's reply is already made.
	/// </summary>
	static void drag(params string[] lines) {
		foreach (string line in lines) {
			Program.run("drag " + line);
		}
	}

	/// <summary>
	/// One frame without settle, so a test can check the preview while the button is still held.
	/// </summary>
	static void mouse(float x, float y, bool button) {
		Input.setMouse(x, y, button);
		Engine.frame();
	}

	static GameObject find(string name) {
		// The first match is the oldest object of that name.
		return Engine.objects.First(obj => obj.name == name);
	}

	static int count(string name) {
		return Engine.objects.Count(obj => obj.name == name);
	}

	static string text(string name) {
		return find(name).GetComponent<tk2dTextMesh>().text;
	}

	static void assertAt(float x, float y, GameObject obj) {
		Assert.Equal((x, y), (obj.transform.position.x, obj.transform.position.y));
	}

	// The four sides of the box whose top-left dot is in column 2, row 2: top, bottom, left, right.
	static readonly string[] boxSides = { "2.1 4 2.4 4", "2.9 3 2.6 3", "2 3.9 2 3.6", "3 3.1 3 3.4" };

	/// <summary>
	/// Sound is saved off before the scene loads, so the toggle starts off.
	/// </summary>
	[Fact]
	public void newGameBoard() {
		reset(false);
		PlayerPrefs.SetInt(GLOBAL.kIsSoundOnOffKey, 0);
		Program.loadScene();

		// 7 by 7 dots. Index 9 is column 1, row 2, at (1, 6-2). Index 0 is a corner with 2 sides,
		// index 3 is on the left border with 3 sides and left unavailable, and index 24 is inside
		// with 4.
		Assert.Equal(49, game.dotArrayList.Count);
		Assert.Equal(49, game.dotGameObjectArrayList.Count);
		assertAt(1, 4, game.dotGameObjectArrayList[9]);
		Assert.Equal(new[] { 2, 3, 4 }, new[] { 0, 3, 24 }.Select(i => game.dotArrayList[i].remainingEdges));
		Assert.False(game.dotArrayList[3].isLeft);
		Assert.Equal(new[] { "Ann", "Bob", "0", "0" }, new[] { "Player1Name", "Player2Name", "BluePlrCounter", "RedPlrCounter" }.Select(text));
		Assert.False(find("PlayerTurn").activeSelf);
		Assert.False(find("SoundButton").GetComponent<tk2dUIToggleButton>().IsOn);
	}

	[Fact]
	public void drawLine() {
		load(false);
		// Presses on dot 10, at (1, 3), and pulls down. The preview sits at the midpoint (1, 2.5),
		// turned 90 degrees for an upright line.
		mouse(1, 3, true);
		mouse(1, 2.6f, true);
		GameObject preview = find("BigBlue");
		Assert.True(preview.activeSelf);
		assertAt(1, 2.5f, preview);
		Assert.Equal(90, preview.transform.eulerAngles.z);
		mouse(1, 2.6f, false);
		Engine.settle();

		assertAt(1, 2.5f, find("BlueEdge"));
		Assert.Equal(90, find("BlueEdge").transform.eulerAngles.z);
		// The line used dot 10's bottom side and dot 11's top side.
		Assert.False(game.dotArrayList[10].isBottom);
		Assert.False(game.dotArrayList[11].isTop);
		Assert.False(preview.activeSelf);

		// The second player presses and pulls off the board, where no red preview shows, then
		// draws from (3, 3) to the right.
		mouse(3.1f, 3, true);
		mouse(-1, -1, true);
		Assert.False(find("BigRed").activeSelf);
		mouse(-1, -1, false);
		drag("3.1 3 3.4 3");
		assertAt(3.5f, 3, find("RedEdge"));

		// Redrawing the blue line, and pulling up from the top-left corner, which has no top side,
		// add nothing.
		drag("1 2.1 1 2.4", "0 6.1 0 6.4");
		Assert.Equal(1, count("BlueEdge"));
		Assert.Equal(1, count("RedEdge"));
	}

	[Fact]
	public void closeBox() {
		load(false);
		// Alternating blue and red, these draw three sides of the boxes left and right of x=3. The
		// blue middle line then closes both boxes at once.
		drag("2.1 4 2.4 4", "2.1 3 2.4 3", "2 3.9 2 3.6", "3.1 4 3.4 4", "3.1 3 3.4 3", "4 3.9 4 3.6");
		mouse(3, 3.9f, true);
		mouse(3, 3.6f, true);
		mouse(3, 3.6f, false);
		// One frame after the release the box scale is still 2.8; settle runs the frames that
		// finish it.
		Engine.frame();
		Assert.Equal(2.8f, find("BlueBox").transform.localScale.x);
		Engine.settle();

		assertAt(2.5f, 3.5f, find("BlueBox"));
		assertAt(3.5f, 3.5f, Engine.objects.Last(obj => obj.name == "BlueBox"));
		Assert.Equal("2", text("BluePlrCounter"));
		Assert.Equal("2", find("BlueCounterText").GetComponent<UnityEngine.UI.Text>().text);
		// Closing keeps the turn, so blue moves again and only then does the turn pass.
		Assert.False(find("PlayerTurn").activeSelf);

		drag("0.1 6 0.4 6");
		Assert.True(find("PlayerTurn").activeSelf);
	}

	[Theory]
	[InlineData(0)]
	[InlineData(1)]
	[InlineData(2)]
	[InlineData(3)]
	public void boxFoundOnEachSide(int last) {
		// With no box closed, turns alternate blue, red, blue, red, so the fourth side is always
		// red's. Each case leaves a different side for last.
		load(false);
		drag(boxSides.Where((side, i) => i != last).ToArray());
		drag(boxSides[last]);

		assertAt(2.5f, 3.5f, find("RedBox"));
		Assert.Equal(1, count("RedBox"));
	}

	[Fact]
	public void endOfGame() {
		load(false);
		// All 42 horizontal lines close nothing, and with an even count blue moves next. The six
		// lines in column 0 also close nothing. Blue's first line in column 1 closes a box, and
		// from then on every line closes one, so blue keeps the turn and takes all 36.
		for (int row = 0; row < 7; row++) {
			for (int col = 0; col < 6; col++) {
				drag(FormattableString.Invariant($"{col + 0.1} {6 - row} {col + 0.4} {6 - row}"));
			}
		}
		for (int col = 0; col < 7; col++) {
			for (int row = 0; row < 6; row++) {
				drag(FormattableString.Invariant($"{col} {5.9 - row} {col} {5.6 - row}"));
			}
		}

		Assert.Equal(36, count("BlueBox"));
		Assert.True(find("GameWon").activeSelf);
		Assert.Equal("Ann", text("WinnerName"));
		Assert.Equal(1, PlayerPrefs.GetInt("SCORE"));
		string printed = output.ToString();
		Assert.Contains("score 1 reported to leaderboard YOUR_LEADERBOARD_ID", printed);
		Assert.Contains("AudioSource.Play: LevelCompleteSound", printed);
		foreach (int id in new[] { 1, 5, 9, 10 }) {
			Assert.Contains("achievement YOUR_ACHIEVEMENT_ID_" + id + " ", printed);
		}
	}

	[Fact]
	public void endOfGameDrawAndLoss() {
		load(false);
		// The turn passes after 18 boxes, giving 18 each, a draw.
		for (int box = 0; box < 36; box++) {
			if (box == 18) {
				game.setPlayerTurn();
			}
			game.setBoxCounter();
		}
		Engine.settle();
		Assert.True(find("GameDraw").activeSelf);
		Assert.Contains("YOUR_ACHIEVEMENT_ID_4 ", output.ToString());

		// In one-player mode the turn goes to the computer first, so it gets all 36 boxes and the
		// player loses.
		load(true);
		game.setPlayerTurn();
		for (int box = 0; box < 36; box++) {
			game.setBoxCounter();
		}
		Engine.settle();
		Assert.True(find("GameLost").activeSelf);
		Assert.False(find("GameWon").activeSelf);
		Assert.Contains("YOUR_ACHIEVEMENT_ID_8 ", output.ToString());
	}

	[Fact]
	public void computerOpponent() {
		reset(true);
		// Seed 1 fixes the computer's random sides.
		UnityEngine.Random.InitState(1);
		Program.loadScene();
		mouse(4, 2, true);
		mouse(4.4f, 2, true);
		mouse(4.4f, 2, false);
		// A press and release with no move draws nothing.
		mouse(0, 6, true);
		mouse(0, 6, false);
		Assert.False(find("BigBlue").activeSelf);
		Engine.settle();
		Assert.Equal(1, count("RedEdge"));
		Assert.False(find("PlayerTurn").activeSelf);

		// With these two lines blue has drawn three sides of the box from (4, 2) to (5, 1). The
		// computer takes the fourth. That makes four red lines: one after each of the first two
		// blue lines, the closing side, and one more because closing keeps the turn.
		drag("4.1 1 4.4 1", "4 1.9 4 1.6");
		assertAt(4.5f, 1.5f, find("RedBox"));
		Assert.Equal("1", text("RedPlrCounter"));
		Assert.Equal(4, count("RedEdge"));
		Assert.False(find("PlayerTurn").activeSelf);
	}

	[Fact]
	public void computerOnAFullBoard() {
		load(true);
		game.setPlayerTurn();
		// Only the side between dot 0 at (0, 6) and dot 7 at (1, 6) stays free.
		foreach (Dot dot in game.dotArrayList) {
			dot.isLeft = dot.isRight = dot.isTop = dot.isBottom = false;
			dot.remainingEdges = 0;
		}
		game.dotArrayList[0].isRight = game.dotArrayList[7].isLeft = true;
		game.dotArrayList[0].remainingEdges = game.dotArrayList[7].remainingEdges = 1;

		// Starting at 20, the search wraps as (20+i)%49 and reaches dot 0 at i=29. The second call
		// finds no free side and draws nothing.
		new RedEdge().setEdgeAtRandomlySelectedDot(20);
		assertAt(0.5f, 6, find("RedEdge"));
		new RedEdge().setEdgeAtRandomlySelectedDot(20);
		Assert.False(new RedEdge().isSquareComplete());
		Assert.Equal(1, count("RedEdge"));
	}

	[Fact]
	public void ads() {
		reset(false);
		// Seed 3 fixes which network each game end uses, so eight restarts reach all three.
		UnityEngine.Random.InitState(3);
		Program.loadScene();
		for (int game = 0; game < 8; game++) {
			Program.run("restart");
		}
		foreach (string network in new[] { "AdMob", "AppLovin", "Unity Ads" }) {
			Assert.Contains("ad shown: " + network, output.ToString());
		}

		// With the ADS pref set, no ad is shown.
		PlayerPrefs.SetInt("ADS", 1);
		output.GetStringBuilder().Clear();
		for (int game = 0; game < 8; game++) {
			Program.run("restart");
		}
		Assert.DoesNotContain("ad shown", output.ToString());
	}

	[Fact]
	public void noAdsPurchase() {
		load(false);
		// Set after load, so only the purchase call sees a paid store.
		UnityPurchasing.paid = true;
		Program.run("BuyNoAds");
		Assert.Equal(1, PlayerPrefs.GetInt("ADS"));
		Assert.Contains("No more ads", output.ToString());
	}

	[Fact]
	public void purchaseRefusedOrUnknown() {
		load(false);
		// The unpaid stub store refuses the purchase. An unknown product changes no pref and
		// leaves the button shown.
		Program.run("BuyNoAds");
		Assert.Contains("OnPurchaseFailed: FAIL. Product: 'no_ads_dots'", output.ToString());

		Program.store.ProcessPurchase(new PurchaseEventArgs(new Product("coins")));
		Assert.Contains("Unrecognized product: 'coins'", output.ToString());
		Assert.Equal(0, PlayerPrefs.GetInt("ADS"));
		Assert.True(find("RemoveAds").activeSelf);
	}

	[Fact]
	public void menuPanel() {
		load(false);
		foreach (string button in new[] { "MoreGames", "OpenLeaderboard", "OpenAchievements", "OpenPopup" }) {
			Program.run(button);
		}
		string printed = output.ToString();
		Assert.Contains("Application.OpenURL: market://developer?id=Example%20Studio", printed);
		Assert.Contains("leaderboard YOUR_LEADERBOARD_ID shown", printed);
		Assert.Contains("achievements screen shown", printed);
		Assert.True(find("Popup").activeSelf);
	}

	[Fact]
	public void tallScreenLayout() {
		reset(false);
		// Set between reset and loadScene so the menus are laid out for the tall screen.
		GLOBAL.isIpad = true;
		Program.loadScene();
		assertAt(0, 42, find("TopMenu"));
		assertAt(0, -41.45f, find("BottomMenu"));
		Assert.Equal(1.15f, find("TopMenu").transform.localScale.y);
		Assert.Equal(1.15f, find("BottomMenu").transform.localScale.y);
	}

	[Fact]
	public void sound() {
		load(false);
		// Top and left are blue's, bottom and right red's, so red closes the box.
		drag(boxSides);
		Assert.Contains("AudioSource.Play: BackgroundSound", output.ToString());
		Assert.Contains("AudioSource.Play: BoxCompleteSound", output.ToString());

		PlayerPrefs.SetInt(GLOBAL.kIsSoundOnOffKey, 0);
		output.GetStringBuilder().Clear();
		// The restart removes the old box, so a count of 1 is the new game's.
		Program.run("restart");
		drag(boxSides);
		Assert.Equal(1, count("RedBox"));
		Assert.DoesNotContain("AudioSource.Play", output.ToString());
	}

	[Fact]
	public void nextGame() {
		load(false);
		drag(boxSides);
		// Red keeps the turn after closing, and this line passes the turn back to blue.
		drag("0.1 6 0.4 6");
		Program.run("restart");

		Assert.Equal(0, new[] { "BlueEdge", "RedEdge", "BlueBox", "RedBox" }.Sum(count));
		// The prefab is outside the scene list, so 49 means exactly one full board of copies.
		Assert.Equal(49, count("Dot"));
		Assert.Equal(49, game.dotArrayList.Count);
		// Dot 16, column 2 row 2, has its right side free again after the top side was drawn last
		// game.
		Assert.True(game.dotArrayList[16].isRight);
		Assert.Equal(new[] { "0", "0" }, new[] { "BluePlrCounter", "RedPlrCounter" }.Select(text));
		Assert.False(find("PlayerTurn").activeSelf);
	}

	[Fact]
	public void lineSideFollowsThePointer() {
		Edge edge = new Edge();
		Vector3 dot = new Vector3(0, 0, 0);
		// The axis with the larger offset decides the side. A pointer on the dot itself gives
		// BOTTOM.
		Assert.Equal(ALIGNMENT.LEFT, edge.getDotEdgeAlign(dot, new Vector3(-1, 0.5f, 0)));
		Assert.Equal(ALIGNMENT.RIGHT, edge.getDotEdgeAlign(dot, new Vector3(1, -0.5f, 0)));
		Assert.Equal(ALIGNMENT.TOP, edge.getDotEdgeAlign(dot, new Vector3(0.5f, 1, 0)));
		Assert.Equal(ALIGNMENT.BOTTOM, edge.getDotEdgeAlign(dot, new Vector3(-0.5f, -1, 0)));
		Assert.Equal(ALIGNMENT.BOTTOM, edge.getDotEdgeAlign(dot, dot));
	}

	[Fact]
	public void borderDotsLoseOutwardSides() {
		Dot corner = new Dot();
		// (6, 6) is the bottom-right corner and (0, 3) a dot on the top border. Each keeps only
		// its inner sides.
		corner.setDotInitialInfo(6, 6);
		Assert.Equal((2, false, false, true, true), (corner.remainingEdges, corner.isBottom, corner.isRight, corner.isTop, corner.isLeft));
		Dot top = new Dot();
		top.setDotInitialInfo(0, 3);
		Assert.Equal((3, false, true), (top.remainingEdges, top.isTop, top.isBottom));
	}
}
