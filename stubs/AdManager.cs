// Stand-in for the ad services (Unity Ads, AdMob): it only says which ad was asked for.
public class AdManager {
	public static void showUnityAd () { System.Console.WriteLine ("AdManager: a Unity ad is asked for"); }
	public static void showAdMob () { System.Console.WriteLine ("AdManager: an AdMob ad is asked for"); }
}
