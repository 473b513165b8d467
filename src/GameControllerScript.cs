/*
 * Runs the in-game pause menu and saves level progress. Each frame a finished level writes the
 * next level number to PlayerPrefs, and the button handlers play a click sound, set Time.timeScale
 * and GlobalVariables flags, swap the pause panel and menu button, and may load another scene.
 */
using UnityEngine;

public class GameControllerScript : MonoBehaviour {

	public GameObject gamePause;
	public GameObject menuBtn;
	public GameObject hornSound;
	
	// Update is called once per frame
	void Update () {
		if (GlobalVariables.isComplete) {
			saveLevel ();
		}
	}

	void saveLevel(){
		// Written every frame while isComplete stays true; finishing level 2 stores 3, which
		// unlocks levels 2 and 3 on the selection screen.
		PlayerPrefs.SetInt (GlobalVariables.levelDB, GlobalVariables.levelNo + 1);
	}

	public void hornBtnScript(){
		if (!hornSound.GetComponent<AudioSource>().isPlaying) {
			hornSound.GetComponent<AudioSource>().Play();
		}
	}

	public void pauseBtnScript(){
		GetComponent<AudioSource>().Play ();
		// A zero timeScale freezes time-based motion until resume or replay sets it back to 1.
		Time.timeScale = 0;
		GlobalVariables.isPause = true; 
		gamePause.SetActive(true);
		menuBtn.SetActive (false);

		//Show Unity Ad
		AdManager.showUnityAd ();
	}

	public void resumeBtnScript(){
		GetComponent<AudioSource>().Play ();
		Time.timeScale = 1;
		GlobalVariables.isPause = false; 
		gamePause.SetActive(false);
		menuBtn.SetActive (true);
	}

	public void replayBtnScript(){
		GetComponent<AudioSource>().Play ();
		Time.timeScale = 1;
		GlobalVariables.resetValues ();
		Application.LoadLevel (3);
	}

	public void homeBtnScript(){
		GetComponent<AudioSource>().Play ();
		resetDialog();
		GlobalVariables.resetValues ();
		Application.LoadLevel (0);
		AdManager.showAdMob (); // show adMob
	}

	void resetDialog(){
		GetComponent<AudioSource>().Play ();
		Time.timeScale = 1;
		GlobalVariables.handBrake = 0;
		gamePause.SetActive(false);
		menuBtn.SetActive (true);
	}
}
