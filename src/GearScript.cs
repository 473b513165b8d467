/*
 * Toggles between forward and reverse on each press, starting in forward, by flipping the car
 * controller's autoReverse flag, GlobalVariables.reverseValue (1 or -1) and the gear icon.
 */
using UnityEngine;
using UnityEngine.UI;

public class GearScript : MonoBehaviour {
	
	public Sprite gearOn;
	public Sprite gearOff;

	public Image gearImage;
	private bool gear = true;
	// Use this for initialization
	void Start () {
	
		RCCCarControllerV2.mobileHandbrake = false;
	
	}
	
	public void setGearScript(){
	
		GetComponent<AudioSource>().Play ();
	
		if(gear){
	
			RCCCarControllerV2.autoReverse = true;
			gear = false;
			GlobalVariables.reverseValue = -1;
			gearImage.sprite = gearOn;
	
		}else{
	
			RCCCarControllerV2.autoReverse = false;
			gear = true;
			GlobalVariables.reverseValue = 1;
			gearImage.sprite = gearOff;
	
		}
	
	}

}
