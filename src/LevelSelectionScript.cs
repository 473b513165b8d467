/*
 * Shows the level selection screen. Locks are set from the highest level saved in PlayerPrefs, and
 * each level button only acts if its lock is hidden. It then stores the level number and time
 * limit in GlobalVariables and loads the play scene (2). Escape returns to scene 0.
 */
using UnityEngine;

public class LevelSelectionScript : MonoBehaviour {

	public GameObject [] lockImages;

	void Start () {
		setLockImage ();
	}
	
	// Update is called once per frame
	void Update () {

		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.LoadLevel(0);
		}

	}

	private void setLockImage(){

		// Defaults to 1 when nothing is saved, so all four locks show and only level 1 is
		// playable.
		int level = PlayerPrefs.GetInt (GlobalVariables.levelDB,1);

		for(int i = 1; i<5; i++){

			// lockImages[i-1] guards level i+1; with a saved value of 3, locks 0 and 1 hide,
			// opening levels 2 and 3.
			if(i < level){
				lockImages[i-1].SetActive(false);
			}else{
				lockImages[i-1].SetActive(true);
			}
		}

	}
	
	public void level1BtnScript(){

		GetComponent<AudioSource>().Play ();
		GlobalVariables.levelNo = 1;
		GlobalVariables.remainTime = 101;
		Application.LoadLevel (2);
		AdManager.showAdMob (); // show adMob
	}
	
	public void level2BtnScript(){
		GetComponent<AudioSource>().Play ();

		if (!lockImages [0].activeSelf) {
			GlobalVariables.levelNo = 2;
			GlobalVariables.remainTime = 90;
			Application.LoadLevel (2);
			AdManager.showAdMob (); // show adMob
		}
	}
	
	public void level3BtnScript(){
		GetComponent<AudioSource>().Play ();
		if (!lockImages [1].activeSelf) {
			GlobalVariables.levelNo = 3;
			GlobalVariables.remainTime = 80;
			Application.LoadLevel (2);
			AdManager.showAdMob (); // show adMob
		}
	}
	
	public void level4BtnScript(){
		GetComponent<AudioSource>().Play ();
		if (!lockImages [2].activeSelf) {
			GlobalVariables.levelNo = 4;
			GlobalVariables.remainTime = 70;
			Application.LoadLevel (2);
			AdManager.showAdMob (); // show adMob
		}
	}
	
	public void level5BtnScript(){
		GetComponent<AudioSource>().Play ();
		if (!lockImages [3].activeSelf) {
			GlobalVariables.levelNo = 5;
			GlobalVariables.remainTime = 50;
			Application.LoadLevel (2);
			AdManager.showAdMob (); // show adMob
		}
	}
}
