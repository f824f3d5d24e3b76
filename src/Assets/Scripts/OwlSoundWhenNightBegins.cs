/*
 * Plays this object's AudioSource clip whenever "NightBegins" is broadcast.
 */
using UnityEngine;

public class OwlSoundWhenNightBegins : MonoBehaviour {

	private AudioSource audiosource;

	private void Start() {
		audiosource = GetComponent<AudioSource> ();
	}
	private void OnEnable() {
		Messenger.AddListener ("NightBegins", OnNightBegins);
	}

	private void OnDisable() {
		Messenger.RemoveListener ("NightBegins", OnNightBegins);
	}
	
	private void OnNightBegins() {
		audiosource.Play ();
	}
}
