/*
 * Runs at most one random encounter per day from a pool of child objects. Each "DayBegins"
 * broadcast resets the daily allowance to 1, and each broadcast of the configured event name rolls
 * against energy, picks a random child, shows its description and applies its loss.
 */
using UnityEngine;
using UnityEngine.UI;

public class RandomEncounterHandler : MonoBehaviour {

	private MultipleRemaining eventsToOccurToday;

	public Transform randomEventPool;
	public RandomEncounter currentEncounter;

	/// <summary>
	/// Message name subscribed in OnEnable; it must be set before the component is enabled, because
	/// the handler is registered under this exact name.
	/// </summary>
	public string EventListener;

	public MultipleRemaining energy;

	public GameObject encounterContainerGO;
	public Text encounterDescription;
	public Text loseResourceText;

	// Use this for initialization
	private void Start () {
		eventsToOccurToday = GetComponent<MultipleRemaining> ();
	}

	private void OnEnable() {
		Messenger.AddListener ("DayBegins", OnDayBegins);
		Messenger.AddListener (EventListener, OnEventOccurred);
	}

	private void OnDisable() {
		Messenger.RemoveListener ("DayBegins", OnDayBegins);
		Messenger.RemoveListener (EventListener, OnEventOccurred);
	}

	private void OnDayBegins() {
		eventsToOccurToday.SetRemainingCountTo (1);
	}

	private void OnEventOccurred() {

		// Fetches the counter here when Start has not run yet.
		if (eventsToOccurToday == null) {
			eventsToOccurToday = GetComponent<MultipleRemaining> ();
		}

		DealWithTheEvent ();
	}

	private void SelectRandomEncounter() {
		int childCount = randomEventPool.childCount;
		if (childCount == 0) {
			return; // no child!
		}

		// Random.Range with ints excludes childCount, so every child can be chosen.
		int selectChild = Random.Range (0, childCount); //(0 .. childCount-1)

		Transform child = randomEventPool.GetChild (selectChild);
		currentEncounter = child.gameObject.GetComponent<RandomEncounter> ();


	}

	private bool RollToSeeIfRandomEncounterHappens() {
	
		if (eventsToOccurToday.HasNothingRemaining() == true) {
			return false;
		}
		// Lower energy means more encounters: with max 100 and energy 30, results 31 to 99
		// trigger, 69 of 100; energy at max never triggers.
		if (Random.Range (0, energy.GetRemainingMax ()) > energy.GetRemainingCount ()) {
			return true;
		} else {
			return false;
		}

	}

	private void DealWithTheEvent() {

		if (RollToSeeIfRandomEncounterHappens() == false) {
			return;
		}

		

		// A child without a RandomEncounter component leaves currentEncounter null, and the next
		// check ends the event.
		SelectRandomEncounter ();

		if (currentEncounter == null) {
			return;
		}

		// An encounter whose resource is already empty is skipped without using the daily
		// allowance.
		if (currentEncounter.CanHappen () == false) {
			return;
		}

		encounterContainerGO.SetActive(true);
		encounterDescription.text = currentEncounter.description;
		loseResourceText.text = "LOST " + currentEncounter.resourceToLose.gameObject.name;

		currentEncounter.DealWithTheEncounter ();

		// Spending the allowance stops further encounters until the next "DayBegins".
		eventsToOccurToday.ReduceRemainingCountByOne ();
		currentEncounter = null;
	}
}
