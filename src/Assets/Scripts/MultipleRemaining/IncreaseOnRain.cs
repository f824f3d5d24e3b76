/*
 * Each time game minutes pass, adds those minutes to this object's MultipleRemaining count, but
 * only while the linked rain counter is above zero.
 */
using UnityEngine;

public class IncreaseOnRain : MonoBehaviour
{

	private MultipleRemaining remaining;
	public MultipleRemaining rain;

	// Use this for initialization
	private void Start ()
	{
		remaining = gameObject.GetComponent<MultipleRemaining> ();
	}

	private void OnEnable() {
		Messenger<int>.AddListener ("GameTimeMinutesPassed", OnGameTimeMinutesPassed);
	}

	private void OnDisable() {
		Messenger<int>.RemoveListener ("GameTimeMinutesPassed",OnGameTimeMinutesPassed);
	}

	private void OnGameTimeMinutesPassed(int minutes) {
		if (rain.GetRemainingCount() > 0) {
			// The increase equals the minutes passed, so a 30-minute step during rain adds 30.
			remaining.IncreaseRemainingCount (minutes);
		}
	}

}
