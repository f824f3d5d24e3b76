/*
 * Treats its MultipleRemaining count as minutes left in a cycle and displays remaining daylight or
 * darkness in whole hours, toggling the night background each frame. Counts above 720 mean day,
 * 720 and below mean night.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class DisplayDaylightRemainingHours : MonoBehaviour
{


	private MultipleRemaining minutesPassed;
	public Text currentValueText;
	public GameObject nightBackgroundGO;

	// Use this for initialization
	private void Start ()
	{
		minutesPassed = GetComponent<MultipleRemaining> ();
	}



	/// <summary>
	/// Exactly 720 counts as night.
	/// </summary>
	private bool IsDay() {
		if (minutesPassed.GetRemainingCount () <= 720) {
			return false;
		}

		return true;
	}

	private bool IsNight() {
		return !IsDay ();
	}

	// Update is called once per frame
	private void Update ()
	{

		string hoursOrMinutesText = String.Empty;

		if (IsDay () == true) {

			// Only the part above 720 is daylight: a count of 845 leaves 125 minutes, and ceiling
			// of 125 / 60 gives 3 hours.
			float daylightMinutes = minutesPassed.GetRemainingCount () - 720;
			int hours = Mathf.CeilToInt (daylightMinutes / 60f);

			if (hours == 0) {
				hoursOrMinutesText = "LESS THAN 1 HOUR DAYLIGHT";
			} else if (hours == 1) {
				hoursOrMinutesText = "1 HOUR DAYLIGHT REMAINING";
			} else {
				hoursOrMinutesText = hours + " HOURS DAYLIGHT REMAINING";
			}

			nightBackgroundGO.SetActive (false);
		} else {

			// At night the whole count is darkness: 90 minutes rounds up to 2 hours.
			float darknessMinutes = minutesPassed.GetRemainingCount ();
			int hours = Mathf.CeilToInt (darknessMinutes / 60f);
			if (hours == 0) {
				hoursOrMinutesText = "1 HOUR DARKNESS REMAINING";
			} else if (hours == 1) {
				hoursOrMinutesText = "1 HOUR DARKNESS REMAINING";
			} else {
				hoursOrMinutesText = hours + " HOURS DARKNESS REMAINING";
			}

			nightBackgroundGO.SetActive (true);
		}
		currentValueText.text = hoursOrMinutesText;


	}
}
