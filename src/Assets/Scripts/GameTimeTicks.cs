using UnityEngine;

public class GameTimeTicks : MonoBehaviour {

	// the day's minutes that DaylightModifier counts down, night at 720 and less
	public MultipleRemaining dayMinutes;

	private int minutesIntoHour;
	private bool paused;

	void OnEnable() {
		Messenger<int>.AddListener("DoingGenericAction", OnDoingGenericAction);
	}

	void OnDisable() {
		Messenger<int>.RemoveListener("DoingGenericAction", OnDoingGenericAction);
	}

	void OnDoingGenericAction(int minutes) {
		if (this.paused) {
			return;
		}

		// ticks in steps that end at each full hour, so each crossing of the day is heard on its own
		while (minutes > 0) {
			int step = Mathf.Min(minutes, 60 - this.minutesIntoHour);
			minutes -= step;
			this.minutesIntoHour += step;
			Messenger<int>.Broadcast("GameTimeMinutesPassed", step);

			if (this.minutesIntoHour == 60) {
				this.minutesIntoHour = 0;
				Messenger.Broadcast("HourPassed");
			}
		}
	}

	public bool IsDay() {
		return this.dayMinutes.GetRemainingCount () > 720;
	}

	public void PauseTime() {
		this.paused = true;
	}
}
