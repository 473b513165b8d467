/*
 * Drives the main menu: Escape toggles between the menu panel and an exit confirmation, and the
 * buttons load level selection, open store pages or quit after confirming. Each button plays the
 * click sound first, and play, more and rate also request an AdMob ad.
 */
using UnityEngine;

public class MenuScript : MonoBehaviour {

	public GameObject exitDialog;
	public GameObject menuDailog;
	
	void Update () {
		
		if (Input.GetKeyDown (KeyCode.Escape)) {
			// The exit dialog's own active state decides the direction, so a second Escape closes
			// it.
			if(!exitDialog.activeSelf){
				exitDialog.SetActive(true);
				menuDailog.SetActive(false);
			}else{
				exitDialog.SetActive(false);
				menuDailog.SetActive(true);
			}
		}
	}

	public void playBtnScript(){
		GetComponent<AudioSource>().Play ();
		// Scene 1 is level selection.
		Application.LoadLevel (1);
		AdManager.showAdMob (); // show adMob
	}
	
	public void moreBtnScript(){
		GetComponent<AudioSource>().Play ();
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Studio");
		AdManager.showAdMob (); // show adMob
	}

	public void rateBtnScript(){
		GetComponent<AudioSource>().Play ();
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.examplestudio.school.bus.driving.simulator");
		AdManager.showAdMob (); // show adMob
	}
	
	public void noBtnScript(){
		GetComponent<AudioSource>().Play ();
		exitDialog.SetActive(false);
		menuDailog.SetActive(true);
	}
	
	public void yesBtnScript(){
		GetComponent<AudioSource>().Play ();
		Application.Quit ();
	}
}
