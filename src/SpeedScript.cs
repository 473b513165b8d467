using UnityEngine;
using UnityEngine.UI;

public class SpeedScript : MonoBehaviour {

    public static float speed;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Format "0" rounds speed to a whole number.
		speedV.text = RCCCarControllerV2.speed.ToString("0");
	}

    /// <summary>
    /// Must be assigned in the Inspector before Update runs.
    /// </summary>
    public Text speedV;
}
