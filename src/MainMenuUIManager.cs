/*
 * Handles the main menu and the level select panel: switching between them, paging the twelve
 * level buttons six at a time, and starting a level. Level locks live in PlayerPrefs as
 * "level{n}Locked", where 0 means open and 1 means locked. When an open level is chosen, its
 * number is stored under "levelSelected" before scene 1 loads, and the game scene reads it from
 * there. Update calls BackPressed every frame to handle the Escape key.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class MainMenuUIManager : MonoBehaviour {

	//Main Panels
	public GameObject mainMenu;
	public GameObject selectLevel;
	//Next and Previous arrows
	public GameObject nextArrow;
	public GameObject previousArrow;
	//Logic for next and previous condition
	public GameObject[] levelGameObjects;
	public GameObject[] locks;

	// Use this for initialization
	void Start () {
		
		mainMenu.gameObject.SetActive (true);
		GameObject.Find ("CrossPromotion").GetComponent<CrossPromotion> ().showCPIcon ();

	}
	
	//Update contains all system checks
	void Update () {	
		
		BackPressed ();
	}
	//Play Button Pressed going from Main Menu to LevelSelect
	public void PlayPressed()
	{
		
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		mainMenu.gameObject.SetActive (false);
		selectLevel.gameObject.SetActive (true);
		CheckLevelLocks ();
		GameObject.Find ("CrossPromotion").GetComponent<CrossPromotion> ().hideCPIcon ();
		GameObject.Find ("AdsInAppManager").GetComponent<AdsInappManager> ().showInterstitialAd ();
	}

	//MoreGames
	public void MoreGamesPressed()
	{
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		GameObject.Find ("AdsInAppManager").GetComponent<AdsInappManager> ().showMoreApps ();
	}

	//App of the Day
	public void AppOfTheDayPressed()
	{
	}

	//Rate Us
	public void RateUsPressed()
	{
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		GameObject.Find ("AdsInAppManager").GetComponent<AdsInappManager> ().showRateUs ();
	}


	//For going to next portion of LevelSelect - Next Arrow
	public void NextArrowPressed()
	{
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();

		// levelGameObjects must hold at least 12 entries: indices 0 to 5 form the first page and 6
		// to 11 the second.
		for (int i = 0; i < 6; i++) {
			
			levelGameObjects [i].gameObject.SetActive (false);
		}
		for (int i = 6; i < 12; i++) {

			levelGameObjects [i].gameObject.SetActive (true);
		}

		previousArrow.gameObject.SetActive (true);
		nextArrow.gameObject.SetActive (false);
	}
	//For going to previous portion of LevelSelect - Previous Arrow
	public void PreviousArrowPressed()
	{
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();

		for (int i = 0; i < 6; i++) {

			levelGameObjects [i].gameObject.SetActive (true);
		}

		for (int i = 6; i < 12; i++) {

			levelGameObjects [i].gameObject.SetActive (false);
		}

		previousArrow.gameObject.SetActive (false);
		nextArrow.gameObject.SetActive (true);

	}
	//Selecting level to load GameScene-------
	public void LevelSelected(int levelNumber)
	{
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();

		// A missing key reads as 0, so a level with no stored lock state counts as open. Any value
		// other than 0 or 1 does nothing beyond the click sound.
		if (PlayerPrefs.GetInt ("level" + levelNumber + "Locked") == 0) {

			PlayerPrefs.SetInt ("levelSelected", levelNumber);
			// Written before the scene load so that the Start methods in the game scene read the
			// newly chosen level.
			PlayerPrefs.Save ();
			SceneManager.LoadScene (1);
		} 
		else if (PlayerPrefs.GetInt ("level" + levelNumber + "Locked") == 1) {

			GameObject.Find ("PopupCanvas").GetComponent<PopUpManager> ().DisplayPopUp ();
			GameObject.Find ("PopupCanvas").GetComponent<PopUpManager> ().popUpHeadingText.text = "Level Locked";
			GameObject.Find ("PopupCanvas").GetComponent<PopUpManager> ().popUpMessageText.text = "Please complete previous levels to unlock this level";
		}
	}

	//Back Button Pressed
	public void BackPressed()
	{
		//for mainmenu Back key
		if (Input.GetKeyDown(KeyCode.Escape) && mainMenu.activeInHierarchy) {

			GameObject.Find ("PopupCanvas").GetComponent<PopUpManager> ().displayApplicationQuitPopup();
		}
		//for level Select Back Key
		if (Input.GetKeyDown(KeyCode.Escape) && selectLevel.activeInHierarchy) {

			// In level select the main menu is still inactive when the first check runs. So a
			// single Escape press only returns to the main menu and does not also open the quit
			// popup.
			selectLevel.gameObject.SetActive (false);
			mainMenu.gameObject.SetActive (true);
			GameObject.Find ("CrossPromotion").GetComponent<CrossPromotion> ().showCPIcon ();
		}
	}

	public void CheckLevelLocks()
	{
		// locks[i] belongs to level i + 1. A stored value other than 0 or 1 leaves that lock icon
		// as it was.
		for (int i = 0; i < 12; i++) {

			if (PlayerPrefs.GetInt("level" + (i + 1) + "Locked") == 0) {

				locks [i].gameObject.SetActive (false);
			} 
			else if (PlayerPrefs.GetInt("level" + (i + 1) + "Locked") == 1) {

				locks [i].gameObject.SetActive (true);
			}
		}
	}
	public void PrivacyButtonPressed()
	{
		GameObject.Find ("AdsInAppManager").GetComponent<AdsInappManager> ().ShowPrivacyPolicy ();
	}
}
