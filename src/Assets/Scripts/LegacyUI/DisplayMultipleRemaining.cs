/*
 * Animates a bar's width toward this object's MultipleRemaining count, stepping a little each
 * frame rather than jumping.
 */
using UnityEngine;
using UnityEngine.UI;

public class DisplayMultipleRemaining : MonoBehaviour
{

	private MultipleRemaining remaining;
	public RectTransform barRectCurrentValue;
	private int displayValue;
	public float multiplier = 2f;
	private int height = 80;

	// Use this for initialization
	private void Start ()
	{
		remaining = GetComponent<MultipleRemaining> ();
	}

	// Update is called once per frame
	private void Update ()
	{
		// When the gap exceeds 100 a 50-unit step is taken, and the one-unit step below still
		// applies in the same frame.
		if (displayValue < remaining.GetRemainingCount () - 100) {
			displayValue += 50;
		}
		if (displayValue > remaining.GetRemainingCount () + 100) {
			displayValue -= 50;
		}
		// Example: displayValue 0 and count 300 reach 51 in one frame, then close the final 100
		// one unit per frame.
		if (displayValue < remaining.GetRemainingCount ()) {
			displayValue += 1;
		}
		if (displayValue > remaining.GetRemainingCount ()) {
			displayValue -= 1;
		}
		// Width is the smoothed value times multiplier; the height stays 80.
		barRectCurrentValue.sizeDelta = new Vector2 (displayValue * multiplier, height);
	}
}
