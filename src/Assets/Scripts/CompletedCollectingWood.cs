/*
 * Runs the wood-gathering loop: each DoingAction message rolls for a find, and each
 * CompletedAction message ends the session. A roll may add one to the wood, berries or tinder
 * fungus counter, shows a result line that clears after 1.75 seconds, and plays a sound on a find.
 * The good-area flag, set from outside through SetIsGoodArea, raises the wood odds, and the first
 * roll of a session uses its own chance. Completing resets that first-roll state, swaps the shown
 * and hidden panels, and broadcasts CompletedHeavyWork.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;

public class CompletedCollectingWood : MonoBehaviour {

	public GameObject hideOnCompleted;
	public GameObject showOnCompleted;
	public GameObject resultContainer;
	public Text result;
	public bool isGoodArea = false;
	public MultipleRemaining wood;
	public MultipleRemaining berries;
	public MultipleRemaining tinderFungus;
	public GameObject survivorGO;

	private AudioSource audioSource;
	/// <summary>
	/// True until the first roll of a session; OnCompletedCollectingWood sets it back.
	/// </summary>
	private bool isFirstAttempt = true;

	public void SetIsGoodArea(bool value) {
		this.isGoodArea = value;
	}

	void Start() {}

	void OnEnable() {
		Messenger.AddListener("DoingAction", OnCollectingWood);
		Messenger.AddListener("CompletedAction", OnCompletedCollectingWood);
	}

	void OnDisable() {
		Messenger.RemoveListener("DoingAction", OnCollectingWood);
		Messenger.RemoveListener("CompletedAction", OnCompletedCollectingWood);
	}


	void OnCompletedCollectingWood() {
		this.isFirstAttempt = true;
		this.showOnCompleted.SetActive (true);
		this.hideOnCompleted.SetActive (false);
		

		Messenger.Broadcast("CompletedHeavyWork");
	}

	IEnumerator ResetResultText() {
		yield return new WaitForSeconds (1.75f);
		this.result.text = string.Empty;
		
	}

	void PlayFoundSound() {
		// Fetches the AudioSource lazily on the first play.
		if (this.audioSource == null) {
			this.audioSource = this.gameObject.GetComponent<AudioSource>();
		}
		this.audioSource.Play ();

	}

	void OnCollectingWood() {
		int chance = UnityEngine.Random.Range (0, 100);
		string resultText = string.Empty;
		bool foundSomething = false;

		int tinderFungusChance = 3;
		int berriesChance = 12;
		int woodChance = 30;
		int modifierIfAGoodLocation = 20;
		int goodLocationChanceIsolated = 90;

		// In a good area the wood odds become 30 + 20 = 50, so a Range(0, 100) roll below 50
		// succeeds.
		if (this.isGoodArea) {
			woodChance += modifierIfAGoodLocation;
		}

		// On a session's first roll a good area replaces that with 90, while a poor area keeps 30;
		// the flag is cleared either way, so later rolls use the normal odds.
		if (this.isFirstAttempt) {
			if (this.isGoodArea) {
				woodChance = goodLocationChanceIsolated;
			}
			this.isFirstAttempt = false;
		}

		if (chance < woodChance) {
			resultText = "Found wood";
			this.FindWood();
			foundSomething = true;
		} else {
			// A failed wood roll gets a fresh roll: 0 to 2 is tinder fungus, 3 to 11 is berries,
			// and 12 or more finds nothing.
			chance = UnityEngine.Random.Range (0, 100);
			if (chance < tinderFungusChance) {
				// Tinder fungus is added only while none is held; otherwise this roll finds
				// nothing.
				if (this.tinderFungus.HasNothingRemaining()) {
					resultText = "Found tinder fungus";
					this.FindTinderFungus();
					foundSomething = true;
				}
			} else if (chance < berriesChance) {
				resultText = "Found edible berries";
				this.FindBerries();
				foundSomething = true;
			}
		}

		// A miss still shows a message and schedules the clear, but plays no sound.
		if (foundSomething == false) {
			this.result.gameObject.SetActive(true);
			this.result.text = "Nothing here...";
			this.StartCoroutine("ResetResultText");
			return;
		}

		this.result.text = resultText;
		this.StartCoroutine("ResetResultText");
		this.result.gameObject.SetActive(true);
		this.PlayFoundSound();
	}

	public void FindBerries () {
		this.berries.IncreaseRemainingCountByOne ();
	}

	public void FindTinderFungus() {
		this.tinderFungus.IncreaseRemainingCountByOne ();
	}

	public void FindWood() {
		this.wood.IncreaseRemainingCountByOne ();
	}
}
