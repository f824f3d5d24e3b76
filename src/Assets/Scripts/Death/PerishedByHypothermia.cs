/*
 * Shows the hypothermia death text each frame, built from days survived and miles traveled.
 */
using UnityEngine;
using UnityEngine.UI;

public class PerishedByHypothermia : MonoBehaviour
{

	private Text text;
	public MultipleRemaining daysSurvived;
	public MultipleRemaining milesFromSafety;

	private void Start ()
	{
		text = gameObject.GetComponent<Text> ();
	}

	private void Update ()
	{

		int days = daysSurvived.GetRemainingCount ();
		// Miles traveled are derived as max minus remaining, e.g. 120 - 45 = 75.
		int miles = milesFromSafety.GetRemainingMax () - milesFromSafety.GetRemainingCount ();

		text.text = "After " + days + " days and " + miles + " miles of travel, the coldness shut down your body. ";
	}
}
