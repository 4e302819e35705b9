/*
 * Drives the in-level interface on the GameObject it shares with GameLogic: an instruction screen,
 * a countdown, a pause menu and scene buttons. Start pauses the music, shows the instruction for
 * the level stored under "levelSelected", and loads that level's time from PlayerPrefs. The
 * countdown runs only after the play button on the instruction screen is pressed. Pausing sets
 * Time.timeScale to 0, which also halts the countdown because it subtracts Time.deltaTime. Every
 * button that leaves the level sets the time scale back to 1 first.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using System.Collections;

public class MainGameUIManager : MonoBehaviour {

	public GameObject pauseCanvas;
	private float timer;
	public Text text_timer;
	private bool timerStarted;

	public Text scoreCounter;
    public GameObject instructionsScreen;
    public Text instructionsText;
	public AudioClip[] screams;
	public AudioClip clickSound;
	public AudioClip[] eatingSound;

	void Start ()
	{
		GameObject.Find ("MusicManager").GetComponent<MusicManager> ().pauseMusic ();
        instructionsScreen.gameObject.SetActive(true);
        SetInstructionsText();
		// Worked example: a stored 75 shows "01:15", from Floor(75 / 60) = 1 and Floor(75 % 60) =
		// 15. A missing key reads as 0.
		timer = PlayerPrefs.GetFloat ("level" + PlayerPrefs.GetInt("levelSelected") + "Time");
		// Abs keeps the display non-negative; once the timer goes below zero, Floor rounds it down.
		string minutes = Mathf.Abs(Mathf.Floor(timer / 60)).ToString ("00");
		string seconds = Mathf.Abs(Mathf.Floor(timer % 60)).ToString ("00");
		string time_string = minutes + ":" + seconds;
		text_timer.text = time_string;
	}

	//Update Container for all functions
	void Update () {

		// Escape opens the pause menu only while it is closed, so repeated presses do not pause
		// again.
		if (!pauseCanvas.gameObject.activeInHierarchy && Input.GetKeyDown (KeyCode.Escape)) {

			pauseClicked ();
		}

		if (timerStarted) {

			timer = timer - Time.deltaTime;
			string minutes = Mathf.Abs(Mathf.Floor(timer / 60)).ToString ("00");
			string seconds = Mathf.Abs(Mathf.Floor(timer % 60)).ToString ("00");
			string time_string = minutes + ":" + seconds;
			text_timer.text = time_string;

			// The countdown stops at zero, so LoseGame is started once.
			if (timer <= 0) {

				timerStarted = false;
				StartCoroutine(this.GetComponent<GameLogic> ().LoseGame ());
			}

		}
	}
	//Pause Button pressed
	public void pauseClicked()
	{
		pauseCanvas.gameObject.SetActive (true);
		Time.timeScale = 0;
		GameObject.Find ("AdsInAppManager").GetComponent<AdsInappManager> ().showInterstitialAd ();
	}
	//resume Button pressed
	public void resumeClicked()
	{
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		pauseCanvas.gameObject.SetActive (false);
		Time.timeScale = 1;
	}
	//Replay Button pressed
	public void replayClicked()
	{
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		// Time.timeScale persists across scene loads, so it is restored before reloading scene 1,
		// the scene the main menu loads for a level.
		Time.timeScale = 1;
		Application.LoadLevel (1);
	}
	//Main menu Button pressed
	public void mainMenuClicked()
	{
		// Undoes the pauseMusic call made in Start before returning to scene 0.
		GameObject.Find ("MusicManager").GetComponent<MusicManager> ().resumeMusic ();
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		Time.timeScale = 1;
		Application.LoadLevel (0);
	}

	public void InstructionsPlayButtonPressed()
	{
		// The countdown in Update is switched on only here.
		timerStarted = true;
		instructionsScreen.gameObject.SetActive(false);
	}

    //Instructions Text for Every Level
    void SetInstructionsText()
    {
        // Levels outside 1 to 12 leave instructionsText unchanged.
        int i = PlayerPrefs.GetInt("levelSelected");
		Debug.Log (i);
        if(i == 1)
        {
            instructionsText.text = "Catch any 3 fishes";
        }
        else if(i== 2)
        {
            instructionsText.text = "Catch 3 Tunas";
        }
        else if(i == 3)
        {
            instructionsText.text = "Catch 2 Rays";
        }
        else if(i == 4)
        {
            instructionsText.text = "Catch 5 Turtles";
        }
        else if(i == 5)
        {
            instructionsText.text = "Catch 1 Human";
        }
        else if(i == 6)
        {
            instructionsText.text = "Catch 5 fishes in total including 2 humans";
        }
        else if(i == 7)
        {
            instructionsText.text = "Catch any 10 fishes in total";
        }
        else if(i == 8)
        {
            instructionsText.text = "Catch 7 turtles and 4 clown fishes";
        }
        else if(i == 9)
        {
            instructionsText.text = "Catch 12 Blowfish";
        }
        else if(i == 10)
        {
            instructionsText.text = "Catch 5 jellyfish, 2 turtles and 2 humans";
        }
        else if(i == 11)
        {
            instructionsText.text = "catch 3 turtles, 3 jellyfish, 3 blowfish and 2 tuna";
        }
        else if(i == 12)
        {
            instructionsText.text = "catch 3 of each fishes and humans";
        }
    }
	public void PlayEatingSound()
	{
		// Plays eatingSound[0] and then eatingSound[1], so the array needs at least two clips and
		// the GameObject needs an AudioSource.
		GetComponent<AudioSource>().clip = eatingSound[0];
		GetComponent<AudioSource>().Play();
		StartCoroutine(PlaySecondSound());
	}
	IEnumerator PlaySecondSound()
	{
		// This line runs inside StartCoroutine, before the first yield, so it reads the length of
		// eatingSound[0], which was assigned just before.
		yield return new WaitForSeconds(GetComponent<AudioSource>().clip.length);
		GetComponent<AudioSource>().clip = eatingSound[1];
		GetComponent<AudioSource>().Play(); 
	}
}
