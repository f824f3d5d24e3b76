/*
 * Toggles one object between a before state and an after state driven by day events. Start applies
 * the before state, any "DayBegins" broadcast applies the after state without checking a count,
 * and a loaded days-survived value picks the state by comparing it with the threshold.
 */
using UnityEngine;

public class ShowOnDayTwo : MonoBehaviour {

	public GameObject go = null;

	public bool showBeforeDayTwo = false;
	public bool showAfterDayTwo = false;
	public int daysSurvivedMustBeAtLeast = 2;

	private void OnEnable() {
		Messenger.AddListener ("DayBegins", OnDayBegins);

		Messenger<int>.AddListener ("LoadedDaysSurvived", OnLoadedDaysSurvived);
	}

	private void OnDisable() {
		Messenger.RemoveListener ("DayBegins", OnDayBegins);

		Messenger<int>.RemoveListener ("LoadedDaysSurvived", OnLoadedDaysSurvived);
	}

	private void Start() {

		go.SetActive (showBeforeDayTwo);
	}

	private void OnDayBegins() {
		
		go.SetActive (showAfterDayTwo);
	}

	private void OnLoadedDaysSurvived(int days) {
		// Example: with the default threshold of 2, loading 1 day restores the before state and 2
		// or more apply the after state.
		if (days >= daysSurvivedMustBeAtLeast) {
			go.SetActive (showAfterDayTwo);
		} else {
			go.SetActive (showBeforeDayTwo);
		}
	}

}
