using UnityEngine;

/// <summary>
/// Plays the button click, or whatever clip a caller puts in soundToPlay, once on its AudioSource.
/// </summary>
public class SoundManager : MonoBehaviour {

	public AudioClip soundToPlay;

	public void playSound()
	{
		GetComponent<AudioSource> ().clip = soundToPlay;
		GetComponent<AudioSource> ().Play ();
	}
}
