/*
 * On every GameTimeMinutesPassed message, adds 5 to the collected rainwater counter while rain has
 * a count above zero and the rain catcher counter is nonzero.
 */
using UnityEngine;

public class FillWithWater : MonoBehaviour {

	public MultipleRemaining rain;

	public MultipleRemaining raincatcherAtCampsite;
	
	public MultipleRemaining collectedRainwater;

	void OnEnable() {
		Messenger<int>.AddListener("GameTimeMinutesPassed", FillRainCatcher);
	}
	
	void OnDisable() {
		Messenger<int>.RemoveListener("GameTimeMinutesPassed", FillRainCatcher);
	}

	void Start () {
		// Replaces any inspector value with the counter on this object.
		this.raincatcherAtCampsite = this.gameObject.GetComponent<MultipleRemaining> ();
	}

	void FillRainCatcher (int minutes) {
		if (rain.HasNothingRemaining ()) {
			return;
		}

		if (this.raincatcherAtCampsite.HasOneOrMoreRemaining ()) {
			// The amount added is a flat 5 per message, whatever the number of minutes passed.
			this.collectedRainwater.IncreaseRemainingCount (5);
		}
		
	}

}
