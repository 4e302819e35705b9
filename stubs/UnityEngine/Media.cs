// Stand-in for Unity's audio, animation, collider and UI text components. No device or renderer is
// rebuilt: what plays is printed, and a clip is a blank placeholder with a length.
using System;

namespace UnityEngine {

public class AudioClip : Object {
	public float length { get; }

	public AudioClip(string name, float length) { this.name = name; this.length = length; }
}

public class AudioSource : MonoBehaviour {
	public AudioClip clip;
	public bool playOnAwake = true;

	void Awake() {
		if (playOnAwake && clip)
			Play();
	}

	public void Play() { Console.WriteLine("[audio] " + gameObject.name + " plays " + clip.name); }
	public void Pause() { Console.WriteLine("[audio] " + gameObject.name + " pauses " + clip.name); }
	public void UnPause() { Console.WriteLine("[audio] " + gameObject.name + " resumes " + clip.name); }
}

public class Animation : Component {
	public void CrossFade(string animation, float fadeLength) { Console.WriteLine("[animation] " + gameObject.name + " plays " + animation); }
	public void CrossFadeQueued(string animation, float fadeLength) { Console.WriteLine("[animation] " + gameObject.name + " then plays " + animation); }
}

public class Collider : Component {
	public bool isTrigger;
}

public class SphereCollider : Collider {
	public float radius = 0.5f;
}

}

namespace UnityEngine.UI {

public class Text : Component {
	public string text = "";
}

}
