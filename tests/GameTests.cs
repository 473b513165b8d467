/*
 * Tests that drive Game through Load and Do, typing the same lines a player types into the
 * example, and then check the built objects, GlobalVariables and the captured console text. xUnit
 * makes a new instance for each test, and the constructor resets the static state that outlives a
 * test. That includes the console writer, GlobalVariables, PlayerPrefs, timeScale and bus speed.
 * Game.Load clears only its own tables.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static GlobalVariables;

// One class, so that the tests, which share the game's static state, run one at a time.
public class GameTests {

	/// <summary>
	/// Gathers everything written during this test, including the AdManager and Application lines
	/// that the asserts search.
	/// </summary>
	StringWriter output = new StringWriter ();
	string Printed { get { return output.ToString (); } }

	/// <summary>
	/// Runs before each test, because the statics keep their values from earlier tests.
	/// </summary>
	public GameTests () {
		Console.SetOut (output);
		resetValues ();
		PlayerPrefs.DeleteAll ();
		Time.timeScale = 1;
		RCCCarControllerV2.speed = 0;
	}

	// Opens the scene and types the lines, as a player does in the example.
	static void Run (int scene, params string[] lines) {
		// A second Run in one test rebuilds the scene but keeps GlobalVariables and saved prefs.
		Game.Load (scene);
		foreach (string line in lines) Game.Do (line);
	}

	/// <summary>
	/// Throws if the name was not built in the current scene, because Load clears the table.
	/// </summary>
	static GameObject Obj (string name) { return Game.objs [name]; }
	static bool Shown (string name) { return Obj (name).activeSelf; }

	[Fact]
	public void BackKeySwapsExitDialogAndMenu () {
		// The Escape key holds for one frame only, so each Do ("Escape") flips the two dialogs
		// once.
		Run (0, "Escape");
		Assert.True (Shown ("ExitDialog") && !Shown ("MenuDialog"));
		Game.Do ("Escape");
		Assert.True (!Shown ("ExitDialog") && Shown ("MenuDialog"));
	}

	[Fact]
	public void MoreAndRateOpenStorePagesWithAds () {
		Run (0, "moreBtnScript", "rateBtnScript");
		Assert.Contains ("OpenURL: https://play.google.com/store/apps/developer?id=Example+Studio", Printed);
		Assert.Contains ("details?id=com.examplestudio", Printed);
		// Splitting into three pieces means the text holds "AdMob" exactly twice, one request for
		// each button.
		Assert.Equal (3, Printed.Split ("AdMob").Length);
	}

	[Fact]
	public void ExitDialogNoClosesItAndYesQuits () {
		Run (0, "Escape", "noBtnScript");
		Assert.True (!Shown ("ExitDialog") && Shown ("MenuDialog"));
		Game.Do ("yesBtnScript");
		Assert.Contains ("Application.Quit", Printed);
	}

	[Fact]
	public void PlayOpensLevelSelection () {
		Run (0, "playBtnScript");
		// The script asks for the load, and Do builds scene 1 right after that frame.
		Assert.Equal (1, Application.loadedLevel);
		Assert.Contains ("AdMob", Printed);
	}

	[Fact]
	public void LocksShowTheSavedProgress () {
		Run (1);
		// With nothing saved, GetInt returns 1 and all four locks stay shown.
		Assert.True (Shown ("Lock2") && Shown ("Lock5"));
		PlayerPrefs.SetInt (levelDB, 3);
		Run (1);
		// With 3 saved, Lock2 and Lock3 hide and Lock4 stays.
		Assert.True (!Shown ("Lock2") && !Shown ("Lock3") && Shown ("Lock4"));
	}

	[Fact]
	public void LevelButtonStartsItsLevelUnlessLocked () {
		Run (1, "level3BtnScript");
		// A locked level stays in scene 1 and only plays the click.
		Assert.True (Application.loadedLevel == 1 && Obj ("LevelSelection").GetComponent<AudioSource> ().isPlaying);
		Game.Do ("level1BtnScript");
		Assert.True (Application.loadedLevel == 2 && levelNo == 1 && remainTime == 101);
		Assert.Contains ("AdMob", Printed);
	}

	[Fact]
	public void BackKeyInLevelSelectionReturnsToMenu () {
		Run (1, "Escape");
		Assert.Equal (0, Application.loadedLevel);
	}

	[Fact]
	public void HornPlays () {
		Run (2, "hornBtnScript");
		Assert.True (Obj ("Horn").GetComponent<AudioSource> ().isPlaying);
	}

	[Fact]
	public void PauseFreezesTheLevelAndResumeUndoesIt () {
		// At speed 4 the bus stops at stop 1, so a passenger is walking when the pause comes.
		Run (2, "speed 4", "drive", "pauseBtnScript");
		Assert.Contains ("Unity ad", Printed);
		Assert.True (Time.timeScale == 0 && isPause && Shown ("PauseDialog") && !Shown ("MenuBtn"));
		Vector3 paused = Obj ("Passenger1").transform.position;
		// With timeScale 0, deltaTime is 0, so ten frames move nothing.
		Game.Do ("frame 10");
		Assert.Equal (paused, Obj ("Passenger1").transform.position);
		Game.Do ("resumeBtnScript");
		Assert.True (Time.timeScale == 1 && !isPause && !Shown ("PauseDialog") && Shown ("MenuBtn"));
	}

	[Fact]
	public void ReplayResetsTheLevel () {
		Run (2, "speed 4", "drive", "pauseBtnScript", "replayBtnScript");
		Assert.Equal (3, Application.loadedLevel);
		Assert.True (Time.timeScale == 1 && stopNum == 0 && !isWalk);
	}

	[Fact]
	public void HomeGoesBackToTheMenu () {
		Run (2, "speed 4", "drive", "pauseBtnScript", "homeBtnScript");
		Assert.Equal (0, Application.loadedLevel);
		Assert.True (Time.timeScale == 1 && handBrake == 0 && stopNum == 0);
		Assert.Contains ("AdMob", Printed);
	}

	[Fact]
	public void GearFlipsForwardAndReverse () {
		// Set first, so the test can see the gear clear it.
		RCCCarControllerV2.mobileHandbrake = true;
		Run (2, "setGearScript");
		Assert.True (!RCCCarControllerV2.mobileHandbrake && reverseValue == -1 && RCCCarControllerV2.autoReverse);
		Assert.Equal ("gearOn", Obj ("Gear").GetComponent<Image> ().sprite.name);
		Game.Do ("setGearScript");
		Assert.True (reverseValue == 1 && !RCCCarControllerV2.autoReverse);
		Assert.Equal ("gearOff", Obj ("Gear").GetComponent<Image> ().sprite.name);
	}

	[Fact]
	public void SpeedometerShowsWholeSpeed () {
		// 12.6 shows as "13", so the speed is rounded, not cut.
		Run (2, "speed 12.6", "frame 1");
		Assert.Equal ("13", Obj ("Speedometer").GetComponent<Text> ().text);
	}

	// Stops 1 and 2 lie at (10, 0, 40) and (-10, 0, 80); the script turns the arrow half round.
	[Fact]
	public void ArrowPointsAtTheNextStopUntilTheLast () {
		// The arrow sits at the origin. Towards (10, 0, 40) the heading is atan2 (10, 40) ≈
		// 14.04°, plus 180 gives ≈ 194.04. Towards (-10, 0, 80) it is ≈ -7.13°, wrapped and turned
		// to ≈ 172.87.
		Run (2, "frame 1");
		Transform arrow = Obj ("Arrow").transform;
		Assert.InRange (arrow.eulerAngles.y, 194, 195);
		stopNum = 1;
		Game.Do ("frame 1");
		Assert.InRange (arrow.eulerAngles.y, 172, 174);
		// Past the last stop the arrow keeps its last heading.
		stopNum = 3;
		Game.Do ("frame 1");
		Assert.InRange (arrow.eulerAngles.y, 172, 174);
	}

	[Fact]
	public void SlowBusStopsAndFastBusPasses () {
		Run (2, "speed 20", "drive");
		// Too fast: no stop is counted and nobody walks.
		Assert.True (stopNum == 0 && !isWalk);
		Run (2, "speed 6", "drive");
		Assert.True (stopNum == 1 && isWalk && handBrake > 0);
		// Stopping turns on the stop's camera and leaves the boy hidden.
		Assert.True (Obj ("Camera1").GetComponent<Camera> ().enabled && !Shown ("Boy"));
	}

	[Fact]
	public void PassengerWalksToTheBusAndBoards () {
		Run (2, "speed 4", "drive");
		Assert.Equal ("Walk", Obj ("Passenger1").GetComponent<Animator> ().state);
		// Passenger1 stands at (15, 0, 40) and the bus at (10, 0, 40). At speed 5 × 0.02 s it
		// walks 0.1 per frame, so it reaches the bus after 50 of the 100 frames.
		Game.Do ("frame 100");
		Assert.True (isDestroy && !isWalk && handBrake == 0 && !Obj ("Camera1").GetComponent<Camera> ().enabled);
		// While no one is walking, the next passenger stays put.
		Vector3 waiting = Obj ("Passenger2").transform.position;
		Game.Do ("frame 10");
		Assert.Equal (waiting, Obj ("Passenger2").transform.position);
	}

	[Fact]
	public void LastPassengerCompletesTheLevelAndOpensTheNext () {
		// Each "frame 300" gives a passenger time to board before the next drive.
		Run (1, "level1BtnScript", "speed 4", "drive", "frame 300", "drive", "frame 300", "drive");
		Assert.True (Shown ("Boy") && stopTime);
		// The boy appears at the third stop's z of 120.
		Assert.Equal (120, Obj ("Boy").transform.position.z);
		Game.Do ("frame 300");
		// Finishing level 1 saves 2 as the highest open level.
		Assert.True (isComplete && PlayerPrefs.GetInt (levelDB, 1) == 2);
		Run (0, "playBtnScript");
		// Scene 1 is reached through the menu, and its locks are read from the saved level.
		Assert.False (Shown ("Lock2"));
	}
}
