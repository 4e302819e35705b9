/*
 * Runs the screen shown after a level is lost: it resumes music, shows interstitials and offers
 * menu, more-apps and replay buttons, without changing any unlock flags.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class LevelFailed : MonoBehaviour {
    int level;
    // Use this for initialization
    void Start () {
        GameObject.Find("MusicManager").GetComponent<MusicManager>().resumeMusic();
        level = PlayerPrefs.GetInt("levelSelected");
       GameObject.Find("CrossPromotion").GetComponent<CrossPromotion>().showCPInterstatial();
        GameObject.Find("AdsInAppManager").GetComponent<AdsInappManager>().showInterstitialAd();
        

    }

    public void mainMenuClicked()
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();
        SceneManager.LoadScene(0);
    }

    public void moreAppsClicked()
    {

        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();
        GameObject.Find("AdsInAppManager").GetComponent<AdsInappManager>().showMoreApps();
    }

    public void replayClicked()
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();
        // levelSelected is untouched, so the failed level is loaded again.
        SceneManager.LoadScene(1);

    }
}
