/*
 * Animates a number toward this object's MultipleRemaining count and prints it either as a
 * rounded-up percentage of the maximum or as the raw value.
 */
using UnityEngine;
using UnityEngine.UI;

public class DisplayMultipleRemainingPercentage : MonoBehaviour {

	public Text display;

	private MultipleRemaining remaining;
	private int displayValue;
	public bool showAsPercent = true;

	// Use this for initialization
	private void Start () {
		remaining = GetComponent<MultipleRemaining> ();
	}

	// Update is called once per frame
	private void Update () {
		// Steps of 100, 10 and 1 can all apply in one frame: from 0 toward 250 the value becomes
		// 100, then 110, then 111.
		if (displayValue < remaining.GetRemainingCount () - 100) {
			displayValue += 100;
		}
		if (displayValue > remaining.GetRemainingCount () + 100) {
			displayValue -= 100;
		}
		if (displayValue < remaining.GetRemainingCount () - 20) {
			displayValue += 10;
		}
		if (displayValue < remaining.GetRemainingCount ()) {
			displayValue += 1;
		}
		if (displayValue > remaining.GetRemainingCount () + 20) {
			displayValue -= 10;
		}
		if (displayValue > remaining.GetRemainingCount ()) {
			displayValue -= 1;
		}
		if (showAsPercent == true) {
			// Example: displayValue 37 of max 120 is 30.83, which rounds up to "31 %".
			float percent = ((float)displayValue / remaining.GetRemainingMax ()) * 100.0f;
			display.text =  Mathf.CeilToInt (percent).ToString() + " %";
		} else {
			display.text =  displayValue.ToString();
		}
	}
}
