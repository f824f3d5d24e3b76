/*
 * Each time "DayBegins" is broadcast, rolls a chance to set this object's MultipleRemaining count
 * to 1.
 */
using UnityEngine;
using System;

public class MorningDewModifier : MonoBehaviour {

	private MultipleRemaining remaining;

	public int oddsOfMorningDew = 15;
	
	private void OnEnable() {
		Messenger.AddListener ("DayBegins", OnDayBegins);
	}

	private void OnDisable() {
		Messenger.RemoveListener ("DayBegins", OnDayBegins);
	}



	// Use this for initialization
	private void Start () {
		remaining = gameObject.GetComponent<MultipleRemaining> ();
	}


	private void OnDayBegins() {

		// Random.Range(1, 100) yields 1 to 99, so a value of 15 passes on 15 of 99 results.
		if (UnityEngine.Random.Range (1, 100) <= oddsOfMorningDew) {
			remaining.SetRemainingCountTo (1);
		}


	}

}
