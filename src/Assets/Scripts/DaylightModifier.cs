/*
 * Runs a 24-hour day clock stored as minutes remaining in the sibling counter, advancing it on
 * each GameTimeMinutesPassed message and broadcasting DayBegins, NightBegins and
 * AboutMidNightBegins as the count crosses 0, 720 and 600.
 */
using UnityEngine;

public class DaylightModifier : MonoBehaviour {

	private MultipleRemaining dayminutes;

	void Start () {
		this.dayminutes = this.GetComponent<MultipleRemaining> ();
	}

	void OnEnable() {
		Messenger<int>.AddListener("GameTimeMinutesPassed", OnGameTimeMinutesPassed);
	}

	void OnDisable() {
		Messenger<int>.RemoveListener("GameTimeMinutesPassed", OnGameTimeMinutesPassed);
	}

	void OnGameTimeMinutesPassed(int minutes) {
		int oldRemaining = this.dayminutes.GetRemainingCount ();
		int tomorrowMinutes = this.dayminutes.GetRemainingCount () - minutes;

		// get the new time so can see if negative and pre-calculate result
		// useful if using clock jumps
		int minutesLeft = 60 * 24;

		// Passing zero wraps into the next day and keeps the overshoot: 30 remaining minus 45
		// gives -15, so the count becomes 1440 - 15 = 1425.
		if (tomorrowMinutes <= 0) {
			minutesLeft = 60 * 24 + tomorrowMinutes;
			this.dayminutes.SetRemainingCountTo(minutesLeft);
			Messenger.Broadcast("DayBegins");
		} else if (this.dayminutes.GetRemainingCount () > (60 * 12) && tomorrowMinutes <= (60 * 12)) {
			Messenger.Broadcast("NightBegins");
			this.dayminutes.ReduceRemainingCountBy(minutes);
			
		} else {
			this.dayminutes.ReduceRemainingCountBy(minutes);
		}

		// Compared against the count before this step, so it fires once, on the step that takes
		// the count from above 600 to 600 or below.
		if (oldRemaining > (60 * 10) && this.dayminutes.GetRemainingCount() <= (60 * 10)) {
			Messenger.Broadcast("AboutMidNightBegins");
		}


		


	}



}
