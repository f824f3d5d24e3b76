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

		Messenger<int>.Broadcast("GameTimeMinutesPassed", minutes);

		this.minutesIntoHour += minutes;
		while (this.minutesIntoHour >= 60) {
			this.minutesIntoHour -= 60;
			Messenger.Broadcast("HourPassed");
		}
	}

	public bool IsDay() {
		return this.dayMinutes.GetRemainingCount () > 720;
	}

	public void PauseTime() {
		this.paused = true;
	}
}
