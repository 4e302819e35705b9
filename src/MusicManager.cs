using UnityEngine;

/// <summary>
/// Background music; its AudioSource plays on awake, from the first menu on.
/// </summary>
public class MusicManager : MonoBehaviour {

	public void pauseMusic()
	{
		GetComponent<AudioSource> ().Pause ();
	}

	public void resumeMusic()
	{
		GetComponent<AudioSource> ().UnPause ();
	}
}
