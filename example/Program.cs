// The start: does Unity's part for the scripts. It builds each scene's objects in code, sends them
// Start, Update and trigger messages, and reads taps and keys from standard input, a line each.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Game {

	/// <summary>
	/// Each object built by Make, by name. A later object with the same name replaces the entry,
	/// and Load empties it, so tests only find the current scene's objects.
	/// </summary>
	public static Dictionary<string, GameObject> objs = new Dictionary<string, GameObject> ();
	/// <summary>
	/// Objects made with no parent. Send broadcasts only to these, and children are reached through
	/// them.
	/// </summary>
	static List<GameObject> roots = new List<GameObject> ();
	// The dialogs, locks, menu button and boy, listed in the output when active.
	static List<GameObject> shown = new List<GameObject> ();
	/// <summary>
	/// The three stop roots of a level scene. It is null in scenes 0 and 1, which is how Drive and
	/// Print tell a level apart.
	/// </summary>
	static GameObject[] stops;

	/// <summary>
	/// Builds scene 0, then for each input line runs it and prints the state, until input ends.
	/// </summary>
	static void Main () {
		Load (0);
		string line;
		while ((line = Console.ReadLine ()) != null) {
			Do (line);
			Print ();
		}
	}

	/// <summary>
	/// The first word picks the action. "speed N" only sets the bus speed and runs no frame. "frame
	/// N" runs N frames, and N of 0 runs none. "Escape" sets the key for the next frame. "drive"
	/// parks at the next stop. Any other word is broadcast as a method name, for example
	/// "playBtnScript".
	/// </summary>
	public static void Do (string line) {
		string[] words = line.Trim ().Split (' ');
		if (words [0] == "speed") {
			RCCCarControllerV2.speed = float.Parse (words [1]);
			return;
		}
		int frames = 1;
		if (words [0] == "frame") {
			frames = int.Parse (words [1]);
		} else if (words [0] == "Escape") {
			Input.keyDown = KeyCode.Escape;
		} else if (words [0] == "drive") {
			Drive ();
		} else {
			Send (words [0]);
		}
		// Update comes first, then the key is cleared, so GetKeyDown holds for one frame. A
		// LoadLevel during that frame builds the new scene at once, and any remaining frames run
		// there.
		for (int i = 0; i < frames; i++) {
			Send ("Update");
			Input.keyDown = KeyCode.None;
			if (Application.isLoadingLevel) Load (Application.loadedLevel);
		}
	}

	// The bus pulls into the next stop and touches its trigger.
	static void Drive () {
		// Does nothing outside a level or once every stop is passed, for example stopNum 3 with
		// three stops.
		if (stops == null || GlobalVariables.stopNum >= stops.Length) return;
		Vector3 at = stops [GlobalVariables.stopNum].transform.position;
		objs ["BusCOM"].transform.position = at;
		objs ["Arrow"].transform.position = at;
		// Triggers are named 1 to 3 while stopNum starts at 0. The argument is the StopPoint
		// collider carried under BusCOM.
		objs ["Trigger" + (GlobalVariables.stopNum + 1)].BroadcastMessage ("OnTriggerStay", objs ["StopPoint"].GetComponent<Collider> ());
	}

	static void Send (string message, object value = null) {
		// Iterates a copy, so the roots list may change during a broadcast.
		foreach (GameObject g in roots.ToArray ()) g.BroadcastMessage (message, value);
	}

	/// <summary>
	/// Wires every field before broadcasting Start, so each Start sees its references set. Scene 0
	/// is the menu, 1 the level selection, and any other number a level.
	/// </summary>
	public static void Load (int scene) {
		roots.Clear ();
		objs.Clear ();
		shown.Clear ();
		stops = null;
		// Cleared so that Do does not load the same scene again.
		Application.loadedLevel = scene;
		Application.isLoadingLevel = false;
		if (scene == 0) {
			MenuScript menu = Script<MenuScript> ("Menu");
			menu.exitDialog = Show ("ExitDialog", false);
			menu.menuDailog = Show ("MenuDialog", true);
		} else if (scene == 1) {
			LevelSelectionScript levels = Script<LevelSelectionScript> ("LevelSelection");
			levels.lockImages = new GameObject[4];
			for (int i = 0; i < 4; i++) levels.lockImages [i] = Show ("Lock" + (i + 2), true);
		} else {
			Level ();
		}
		Send ("Start");
	}

	// Scenes 2 and 3: the bus and three stops.
	static void Level () {
		// BusCOM hangs under Bus, so only Bus is a root. The boy starts hidden.
		GameObject busCOM = Make ("BusCOM", Make ("Bus", null)), boy = Show ("Boy", false), arrow = Make ("Arrow", null);
		Make ("StopPoint", busCOM).AddComponent<Collider> ();
		GameControllerScript control = Script<GameControllerScript> ("GameController");
		control.gamePause = Show ("PauseDialog", false);
		control.menuBtn = Show ("MenuBtn", true);
		control.hornSound = Make ("Horn", null);
		control.hornSound.AddComponent<AudioSource> ();
		GearScript gear = Script<GearScript> ("Gear");
		// Named so that Print can report the shown sprite, starting with gearOff.
		gear.gearOn = new Sprite { name = "gearOn" };
		gear.gearOff = new Sprite { name = "gearOff" };
		gear.gearImage = gear.gameObject.AddComponent<Image> ();
		gear.gearImage.sprite = gear.gearOff;
		SpeedScript speed = Make ("Speedometer", null).AddComponent<SpeedScript> ();
		speed.speedV = speed.gameObject.AddComponent<Text> ();
		stops = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			// Root "1" to "3" > camera > area > trigger; the passenger stands under the camera.
			string n = "" + (i + 1);
			// x alternates 10, -10, 10 and z runs 40, 80, 120, so stop 2 stands at (-10, 0, 80).
			float x = i % 2 == 0 ? 10 : -10, z = 40 * (i + 1);
			stops [i] = Make (n, null);
			stops [i].transform.position = new Vector3 (x, 0, z);
			GameObject cam = Make ("Camera" + n, stops [i]);
			// Stop cameras start off, and Print lists those turned on.
			cam.AddComponent<Camera> ().enabled = false;
			ParkingScript park = Make ("Trigger" + n, Make ("Area" + n, cam)).AddComponent<ParkingScript> ();
			park.boy = boy;
			park.arrowObj = arrow;
			park.busCOM = busCOM;
			park.stopsList = stops;
			MoveTowardBus walk = Make ("Passenger" + n, cam).AddComponent<MoveTowardBus> ();
			walk.gameObject.AddComponent<Animator> ();
			// The passenger stands 1.5 times as far out in x as its stop, for example -15 for stop
			// 2, at the same z.
			walk.transform.position = new Vector3 (x * 1.5f, 0, z);
			walk.target = busCOM.transform;
			walk.speed = 5;
			walk.stopList = stops;
		}
	}

	/// <summary>
	/// Children are kept under the parent's transform and get messages only through their root.
	/// </summary>
	static GameObject Make (string name, GameObject parent) {
		GameObject g = new GameObject (name);
		if (parent != null) g.transform.parent = parent.transform; else roots.Add (g);
		return objs [name] = g;
	}

	/// <summary>
	/// A root object that Print lists while it is active.
	/// </summary>
	static GameObject Show (string name, bool active) {
		GameObject g = Make (name, null);
		g.SetActive (active);
		shown.Add (g);
		return g;
	}

	// An object with a script that plays a click.
	static T Script<T> (string name) where T : MonoBehaviour, new() {
		GameObject g = Make (name, null);
		g.AddComponent<AudioSource> ();
		return g.AddComponent<T> ();
	}

	static void Print () {
		// The saved level reads as 1 until something is saved.
		string line = "scene " + Application.loadedLevel + ", timeScale " + Time.timeScale + ", saved level " + PlayerPrefs.GetInt (GlobalVariables.levelDB, 1) + ", shown:";
		foreach (GameObject g in shown) if (g.activeSelf) line += " " + g.name;
		if (stops != null) {
			// Level scenes only: the gear sprite name and speedometer text.
			line += ", gear " + objs ["Gear"].GetComponent<Image> ().sprite.name + ", speedometer " + objs ["Speedometer"].GetComponent<Text> ().text + ", stop camera on:";
			// Each camera is found by its stop's name, for example "Camera2" for stop "2".
			foreach (GameObject stop in stops) if (objs ["Camera" + stop.name].GetComponent<Camera> ().enabled) line += " " + stop.name;
		}
		Console.WriteLine (line);
		line = "";
		// GetFields lists public static fields only, so the busSpeed property is added by hand.
		foreach (var f in typeof (GlobalVariables).GetFields ()) line += f.Name + " " + f.GetValue (null) + ", ";
		Console.WriteLine (line + "busSpeed " + GlobalVariables.busSpeed);
	}
}
