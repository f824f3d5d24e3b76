/*
 * Hides the night background object whenever "DayBegins" is broadcast.
 */
using UnityEngine;

public class DayBeginsHandler : MonoBehaviour  {

	public GameObject hideNightBackgroundGO;
	
	private void OnEnable() {
		Messenger.AddListener ("DayBegins", OnDayBegins);
	}

	private void OnDisable() {
		Messenger.RemoveListener ("DayBegins", OnDayBegins);
	}


	private void OnDayBegins() {
		// Only hides the object; showing it again is left to the "NightBegins" listener.
		hideNightBackgroundGO.SetActive (false);
	}
	
}
