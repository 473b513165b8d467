using UnityEngine;

// The game's shared state, kept across scene loads.
public class GlobalVariables {

	// PlayerPrefs key of the saved progress: the highest open level.
	public static string levelDB = "level";
	public static int levelNo = 1;
	public static int remainTime;
	public static bool isPause;
	public static bool isWalk;
	public static bool isDestroy;
	public static bool isComplete;
	public static bool stopTime;
	public static int stopNum;
	public static int handBrake;
	// 1 is forward, -1 reverse.
	public static int reverseValue = 1;

	// The bus's speed, as the vehicle controller reports it.
	public static float busSpeed {
		get { return RCCCarControllerV2.speed; }
	}

	// Back to the state a level starts with; levelNo and remainTime stay for a replay.
	public static void resetValues () {
		isPause = false;
		isWalk = false;
		isDestroy = false;
		isComplete = false;
		stopTime = false;
		stopNum = 0;
		handBrake = 0;
		reverseValue = 1;
	}
}
