/*
 * Counts days survived in the sibling counter: each DayBegins message adds one and then broadcasts
 * SurvivedAnotherDay, so listeners to that event see the new total.
 */
using UnityEngine;

public class DaysSurvivedModifier : MonoBehaviour {
	

	private MultipleRemaining daysSurvived;

	void Start () {
		this.daysSurvived = this.GetComponent<MultipleRemaining> ();
	}

	void OnEnable() {
		Messenger.AddListener("DayBegins", OnDayBegins);
	}

	void OnDisable() {
		Messenger.RemoveListener("DayBegins", OnDayBegins);
	}
	
	void OnDayBegins() {
		this.daysSurvived.IncreaseRemainingCountByOne ();
		Messenger.Broadcast ("SurvivedAnotherDay");
	}
}
