/*
 * Tracks a clamped item count that other components read and change. Each count-changing method
 * reparents the object between two transforms, so its place in the hierarchy follows whether
 * anything remains. It saves and loads the count through PlayerPrefs on SaveGame and LoadGame
 * messages, keyed by scenario and object name. It also reports the space it takes and the carrying
 * space it adds, and can broadcast configured events after loading and after each reparent.
 */
using UnityEngine;

public class MultipleRemaining : MonoBehaviour {
	public int remainingCount;

	public int takesSpace;
	public int takesAdditionalSpacePerRemaining;
	public int takesAdditionalSpacePerRemainingThree;

	public int increasesCarryingSpace;

	public int remainingMax = 9999;
	public int initialRemainingCountAfterCrafting = 1;
	public int initialRemainingCountAfterRandomStartingGearSelection = 1;

	public bool NotifyAfterLoading = false;
	public string NotifyAfterLoadingEvent = string.Empty;

	public bool NotifyAfterParentUpdate = false;
	public string NotifyAfterParentUpdateEvent = string.Empty;

	public Transform parentAfterLastRemainingUsed;
	public Transform parentAfterIncrease;

	void OnEnable() {
		Messenger<int>.AddListener("LoadGame", OnLoadGame);
		Messenger<int>.AddListener("SaveGame", OnSaveGame);
	}
	
	void OnDisable() {
		Messenger<int>.RemoveListener("LoadGame", OnLoadGame);
		Messenger<int>.RemoveListener("SaveGame", OnSaveGame);
	}

	void OnLoadGame(int scenario) {
		// Keys look like scenario_2_Raw_Fish for an object named Raw Fish in scenario 2, so
		// objects sharing a name share a key.
		string name = this.gameObject.name.Replace (" ", "_");

		string scenarioName = "scenario_" + scenario.ToString () + "_" + name;


		if (PlayerPrefs.HasKey (scenarioName)) {
			this.SetRemainingCountTo(PlayerPrefs.GetInt(scenarioName));
		} else {
			// A missing key loads as zero rather than keeping the current count.
			this.SetRemainingCountTo(0);
		}

		if (this.NotifyAfterLoading) {
			// The broadcast carries the count after the maximum clamp has been applied.
			Messenger<int>.Broadcast(this.NotifyAfterLoadingEvent, this.GetRemainingCount());
		}


	}
	
	void OnSaveGame(int scenario) {
		string name = this.gameObject.name.Replace (" ", "_");
		
		string scenarioName = "scenario_" + scenario.ToString () + "_" + name;
		
		PlayerPrefs.SetInt (scenarioName, this.GetRemainingCount ());
	}




	public int GetInitialRemainingCount() {
		return this.initialRemainingCountAfterCrafting;
	}

	public int GetInitialRemainingCountAfterRandomStartingGearSelection () {
		return this.initialRemainingCountAfterRandomStartingGearSelection;
	}

	public int GetRemainingMax () {
		return this.remainingMax;
	}

	public int GetTakesTotalSpace () {
		// Integer math: a base of 2, per-item 1 and per-three 1 with 7 held gives 2 + 7 + 7/3 =
		// 11; a negative total is floored at zero.
		int value = this.takesSpace + (this.takesAdditionalSpacePerRemaining * this.GetRemainingCount()) + (this.takesAdditionalSpacePerRemainingThree * this.GetRemainingCount ()) / 3;

		if (value < 0) {
			value = 0;
		}

		return value;

	}

	public int GetIncreasesCarryingSpaceIfSomethingRemaining () {
		if (this.HasNothingRemaining()) {
			return 0;
		}

		return this.increasesCarryingSpace;
	}

	public int GetRemainingCount() {
		return this.remainingCount;
	}

	public bool HasOnlyOneRemaining () {
		if (GetRemainingCount() == 1) {
			return true;
		}
		return false;
	}

	public bool HasRemainingAtLeast (int thisMany) {
		if (GetRemainingCount() >= thisMany) {
			return true;
		}
		return false;
	}

	public bool HasOneOrMoreRemaining() {
		if (GetRemainingCount() == 0) {
			return false;
		}


		return true;
	}

	/// <summary>
	/// Clamps to the range 0 to remainingMax, so a negative modifier also works as a reduction.
	/// </summary>
	public void IncreaseRemainingCount (int modifier) {
		this.remainingCount = this.remainingCount + modifier;

		if (this.remainingCount > this.remainingMax) {
			this.remainingCount = this.remainingMax;
		}

		if (this.remainingCount < 0) {
			this.remainingCount = 0;
		}
		this.UpdateParent ();
	}

	public void SetRemainingCountTo (int value) {
		// Only the upper bound is clamped here.
		this.remainingCount = value;


		if (this.remainingCount > this.remainingMax) {
			this.remainingCount = this.remainingMax;
		}
		this.UpdateParent ();
	}

	public bool HasNothingRemaining() {
		if (this.remainingCount <= 0) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// Runs after every change, including ones that leave the count unchanged, so the reparent and
	/// the optional broadcast happen on each call.
	/// </summary>
	void UpdateParent () {
		if (this.remainingCount > 0) {
			this.transform.parent = parentAfterIncrease;
		} else {
			this.transform.parent = parentAfterLastRemainingUsed;
		}

		if (this.NotifyAfterParentUpdate) {
			Messenger.Broadcast (this.NotifyAfterParentUpdateEvent);
		}
	}

	/// <summary>
	/// A reduction past zero stops at zero: 3 minus 5 leaves 0.
	/// </summary>
	public void ReduceRemainingCountBy (int value) {
		this.remainingCount = this.remainingCount - value;
		if (this.remainingCount < 0) {
			this.remainingCount = 0;
		}
		this.UpdateParent ();
	}
	
	public void ReduceRemainingCountByOne () {
		this.ReduceRemainingCountBy (1);
		if (this.remainingCount < 0) {
			this.remainingCount = 0;
		}
	}
	
	/// <summary>
	/// At remainingMax the count stays put, but UpdateParent still runs.
	/// </summary>
	public void IncreaseRemainingCountByOne () {
		this.remainingCount = this.remainingCount + 1;
		if (this.remainingCount > this.remainingMax) {
			this.remainingCount = this.remainingMax;
		}
		this.UpdateParent ();
	}

	/// <summary>
	/// Sets, rather than adds, the configured starting count, without the maximum clamp.
	/// </summary>
	public void IncreaseRemainingCountToAfterRandomizedStartingGearSelection () {
		this.remainingCount = this.GetInitialRemainingCountAfterRandomStartingGearSelection ();
		this.UpdateParent ();
	}
	
	public void ReduceRemainingCountToZero() {
		this.remainingCount = 0;
		this.UpdateParent ();
	}

	/// <summary>
	/// True only when the count sits exactly at remainingMax.
	/// </summary>
	public bool ReachedMaxRemaining() {
		if (this.remainingCount == this.remainingMax) {
			return true;
		}
		return false;
	}



	void Start () {
		if (this.parentAfterLastRemainingUsed == null) {
		}
		if (this.parentAfterIncrease == null) {
		}
	}
}
