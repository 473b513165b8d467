// Stand-in for the vehicle controller asset that drives the bus: its values only, no physics.
public class RCCCarControllerV2 {
	public static bool mobileHandbrake;
	public static bool autoReverse;
	// The bus's speed; the example sets it.
	public static float speed;
}
