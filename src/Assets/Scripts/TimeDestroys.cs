/*
 * Spoils a held item over time. On each HourPassed message, while the sibling counter has items,
 * an hour countdown drops; at zero, one item moves from this counter to the producesPrefab counter
 * and the countdown restarts. An empty counter or a LoadGame message resets the countdown to its
 * initial value.
 */
using UnityEngine;

public class TimeDestroys : MonoBehaviour {

	public int hoursBeforeDestroyed;
	public int initialHoursBeforeDestroyed = 4;
	public bool useDecayText;
	public string labelBeforeDestroying = string.Empty;
	public MultipleRemaining producesPrefab;

	private MultipleRemaining multipleRemaining;
	
	void OnEnable() {
		Messenger.AddListener("HourPassed", OnHourPassed);
		Messenger<int>.AddListener("LoadGame", OnLoadGame);
	}
	
	void OnDisable() {
		Messenger.RemoveListener("HourPassed", OnHourPassed);
		Messenger<int>.RemoveListener("LoadGame", OnLoadGame);
	}
	
	
	
	void OnHourPassed() {
		if (this.multipleRemaining.HasOneOrMoreRemaining()) {
			this.DecreaseHoursBeforeDestroyed ();
		} else {
			this.hoursBeforeDestroyed = this.initialHoursBeforeDestroyed;
		}
		
	}

	void Start () {
		this.multipleRemaining = this.gameObject.GetComponent<MultipleRemaining> ();
		this.hoursBeforeDestroyed = this.initialHoursBeforeDestroyed;

		if (this.producesPrefab == null) {
		}

	}

	void DecreaseHoursBeforeDestroyed() {
		if (this.multipleRemaining.GetRemainingCount () == 0) {
			this.hoursBeforeDestroyed = this.initialHoursBeforeDestroyed;
			return;
		}

		// With the default of 4, the fourth hour in a row with items converts one, so a stack of 3
		// needs 12 hours to convert fully.
		this.hoursBeforeDestroyed = this.hoursBeforeDestroyed - 1;
		
		if (this.hoursBeforeDestroyed == 0) {
			this.multipleRemaining.ReduceRemainingCountByOne();
			this.producesPrefab.IncreaseRemainingCountByOne();
			this.hoursBeforeDestroyed = this.initialHoursBeforeDestroyed;
		}
	}

	public bool GetUseDecayText () {
		return this.useDecayText;
	}

	public int GetHoursBeforeDestroyed () {
		return this.hoursBeforeDestroyed;
	}

	public string GetLabelBeforeDestroying () {
		return this.labelBeforeDestroying;
	}

	void OnLoadGame (int scenario) {
		this.hoursBeforeDestroyed = this.initialHoursBeforeDestroyed;

	}

}
