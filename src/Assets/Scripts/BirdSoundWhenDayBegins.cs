/*
 * Plays one randomly chosen bird clip on this object's AudioSource each time the "DayBegins"
 * message is broadcast.
 */
using UnityEngine;

public class BirdSoundWhenDayBegins : MonoBehaviour {

	private AudioSource audiosource;
	public AudioClip[] birdclip;

	private void Start() {
		audiosource = GetComponent<AudioSource> ();
	}
	private void OnEnable() {
		Messenger.AddListener ("DayBegins", OnDayBegins);
	}

	private void OnDisable() {
		Messenger.RemoveListener ("DayBegins", OnDayBegins);
	}
	
	private void OnDayBegins() {
		// Random.Range with int arguments excludes the upper bound, so any index from 0 to Length
		// - 1 can be picked.
		audiosource.clip = birdclip [Random.Range (0, birdclip.Length)];
		audiosource.Play ();
	}
}
