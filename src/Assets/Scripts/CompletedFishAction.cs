/*
 * Runs the fishing loop: each DoingAction message rolls for a catch, and each CompletedAction
 * message spends one bait and swaps the shown and hidden panels. A catch vibrates through the
 * settings on the object tagged VibrateHandler, plays the sibling AudioSource and adds one raw
 * fish, and the result line clears 1.75 seconds later.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;

public class CompletedFishAction : MonoBehaviour {

	public GameObject hideOnCompleted;
	public GameObject showOnCompleted;
	public GameObject resultContainer;
	public Text result;

	public MultipleRemaining rawFish;
	public MultipleRemaining bait;
	public MultipleRemaining qualityFishingRod;
	
	public GameObject survivorGO;

	// Use this for initialization
	void Start () {
		// Both lookups happen in Start, so PlayFoundSound and CaughtFish need Start to have run
		// before the first DoingAction message.
		this.audioSource = this.gameObject.GetComponent<AudioSource> ();
		this.toggleVibrateSettings = GameObject.FindWithTag ("VibrateHandler").GetComponent<ToggleVibrateSettings> ();
	}

	void OnEnable() {
		this.UpdateCurrentMapLocation ();
		Messenger.AddListener("DoingAction", OnFishing);
		Messenger.AddListener("CompletedAction", OnCompletedFishing);
	}

	void OnDisable() {
		Messenger.RemoveListener("DoingAction", OnFishing);
		Messenger.RemoveListener("CompletedAction", OnCompletedFishing);
	}

	void OnCompletedFishing() {
		this.bait.ReduceRemainingCountByOne ();
		this.showOnCompleted.SetActive (true);
		this.hideOnCompleted.SetActive (false);
	}

	IEnumerator ResetResultText() {
		yield return new WaitForSeconds (1.75f);
		this.result.text = string.Empty;
	}

	private AudioSource audioSource;

	void PlayFoundSound() {
		this.audioSource.Play ();
	}


	private ToggleVibrateSettings toggleVibrateSettings;
	void OnFishing() {
		int chance = UnityEngine.Random.Range (0, 100);

		// The catch chance is 30 in 100, or 40 with at least one quality rod, so a roll of 35
		// misses without a rod and hits with one.
		int goodChance = 30;
		if (this.qualityFishingRod.HasOneOrMoreRemaining ()) {
			goodChance = 40;
		}



		if (chance < goodChance) {
			this.result.text = "Caught a fish";
			this.CaughtFish();
		} else {
			// A miss blanks the text and returns before any clear timer, vibration or sound.
			this.result.text = string.Empty;
			return;
		}

		this.StartCoroutine("ResetResultText");

		this.result.gameObject.SetActive(true);

	}

	void UpdateCurrentMapLocation() {
	}


	void CaughtFish() {
		this.toggleVibrateSettings.DoVibrate ();
		this.PlayFoundSound ();
		this.rawFish.IncreaseRemainingCountByOne ();
	}
}
