/*
 * Runs the screen shown after a level is won. Start resumes music, unlocks the next level in
 * PlayerPrefs and shows interstitials, and the button handlers play the click and load a scene.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class LevelCompleted : MonoBehaviour {
    /// <summary>
    /// Number of the level after the one just played, for example levelSelected 3 gives 4.
    /// </summary>
    int levelCleared;
    // Use this for initialization
    void Start () {
        GameObject.Find("MusicManager").GetComponent<MusicManager>().resumeMusic();
        levelCleared = PlayerPrefs.GetInt("levelSelected");
        levelCleared++;
        // After level 12 this writes "level13Locked", a key not among the seeded ones.
        PlayerPrefs.SetInt("level" + levelCleared + "Locked", 0);
        PlayerPrefs.Save();
       GameObject.Find("CrossPromotion").GetComponent<CrossPromotion>().showCPInterstatial();
       GameObject.Find("AdsInAppManager").GetComponent<AdsInappManager>().showInterstitialAd();

    }

    public void mainMenuClicked()
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();
        SceneManager.LoadScene(0);
    }

    public void replayClicked()
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();
        // levelSelected is left unchanged, so scene 1 opens with the same level again.
        SceneManager.LoadScene(1);

    }

    public void moreAppsClicked()
    {

        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();
        GameObject.Find("AdsInAppManager").GetComponent<AdsInappManager>().showMoreApps() ;
    }

    public void nextMissionClicked()
    {
        // Clamping keeps "next" on the last level at level 12, e.g. 13 becomes 12.
        if(levelCleared>12)
        {
            levelCleared = 12;
        }

        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();
        // The next level is chosen only through this saved value, read after scene 1 loads.
        PlayerPrefs.SetInt("levelSelected", levelCleared);
        PlayerPrefs.Save();
        SceneManager.LoadScene(1);
    }
}
