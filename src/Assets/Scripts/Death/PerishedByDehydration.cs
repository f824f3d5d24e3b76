/*
 * Shows the dehydration death text each frame, built from days survived and miles traveled.
 */
using UnityEngine;
using UnityEngine.UI;

public class PerishedByDehydration : MonoBehaviour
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
		// Distance traveled is the maximum minus what remains: a max of 120 with 45 left gives 75
		// miles.
		int miles = milesFromSafety.GetRemainingMax () - milesFromSafety.GetRemainingCount ();

		text.text = "After " + days + " days and " + miles + " miles of travel, extreme thirst shut down your body. ";
	}
}
