/*
 * Keeps a single copy of this object alive across scene loads. On first run it seeds PlayerPrefs
 * with the lock flag and a time for each of levels 1 to 12.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class GlobalGameObject : MonoBehaviour {

    /// <summary>
    /// Set by the first copy to wake and cleared only when that copy is destroyed.
    /// </summary>
    private static GlobalGameObject instance = null;

    private void Awake()
    {
        // A copy that arrives with a reloaded scene removes itself at once, so the first one stays
        // the only one.
        if (instance)
        {
            DestroyImmediate(gameObject);
        }
        else
        {
            DontDestroyOnLoad(gameObject);
            instance = this;
        }
    }
    void Start()
    {
        // Only the presence of "settingsDone1" is checked, so the defaults are written once per
        // device unless the prefs are deleted.
        if (PlayerPrefs.HasKey("settingsDone1"))
        {
            
        }
        else
        {
            PlayerPrefs.SetInt("settingsDone1", 2000);
            // 0 means unlocked and 1 locked: only level 1 starts open, and LevelCompleted writes 0
            // for each next level.
            PlayerPrefs.SetInt("level1Locked", 0);
            PlayerPrefs.SetInt("level2Locked", 1);
            PlayerPrefs.SetInt("level3Locked", 1);
            PlayerPrefs.SetInt("level4Locked", 1);
            PlayerPrefs.SetInt("level5Locked", 1);
            PlayerPrefs.SetInt("level6Locked", 1);
            PlayerPrefs.SetInt("level7Locked", 1);
            PlayerPrefs.SetInt("level8Locked", 1);
            PlayerPrefs.SetInt("level9Locked", 1);
            PlayerPrefs.SetInt("level10Locked", 1);
            PlayerPrefs.SetInt("level11Locked", 1);
            PlayerPrefs.SetInt("level12Locked", 1);

            // The level times rise from 250 to 700 and stay at 700 from level 9 on.
            PlayerPrefs.SetFloat("level1Time", 250.0f);
            PlayerPrefs.SetFloat("level2Time", 300.0f);
            PlayerPrefs.SetFloat("level3Time", 350.0f);
            PlayerPrefs.SetFloat("level4Time", 400.0f);
            PlayerPrefs.SetFloat("level5Time", 450.0f);
            PlayerPrefs.SetFloat("level6Time", 500.0f);
            PlayerPrefs.SetFloat("level7Time", 600.0f);
            PlayerPrefs.SetFloat("level8Time", 650.0f);
            PlayerPrefs.SetFloat("level9Time", 700.0f);
            PlayerPrefs.SetFloat("level10Time", 700.0f);
            PlayerPrefs.SetFloat("level11Time", 700.0f);
            PlayerPrefs.SetFloat("level12Time", 700.0f);
            
            
            PlayerPrefs.Save();

        }
        DontDestroyOnLoad(gameObject);

	}

    void OnDestroy()
    {
        // The check makes sure a destroyed duplicate never clears the reference to the surviving
        // copy.
        if (instance == this)
        {
            instance = null;
        }
    }
}
