/*
 * Polls every frame until scene index 2 is fully streamed, then restores normal time scale and
 * loads it.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class Loading : MonoBehaviour {

	void Update () {
		if(Application.GetStreamProgressForLevel(2)==1)
        {
            Time.timeScale = 1;
            SceneManager.LoadScene(2);
        }
	}
	
}
