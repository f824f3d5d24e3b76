/*
 * Activates the night background object whenever "NightBegins" is broadcast, the counterpart of
 * the day handler.
 */
using UnityEngine;

public class NightBeginsHandler : MonoBehaviour {

	public GameObject showNightBackgroundGO;
	
	private void OnEnable() {
		Messenger.AddListener ("NightBegins", OnNightBegins);
	}

	private void OnDisable() {
		Messenger.RemoveListener ("NightBegins", OnNightBegins);
	}


	private void OnNightBegins() {
		showNightBackgroundGO.SetActive (true);
	}
	
}
