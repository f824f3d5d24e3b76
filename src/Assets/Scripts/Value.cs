/*
 * Holds an integer clamped to minValue through maxValue, 0 to 100 by default, starting at
 * startingValue; every change goes through SetCurrentValue.
 */
using UnityEngine;

public class Value : MonoBehaviour {
	public int startingValue = 0;
	public int currentValue = 0;
	public int minValue = 0;
	public int maxValue = 100;

	void Start () {
		this.SetCurrentValue (this.startingValue);
	}

	public void SetCurrentValue (int value) {
		this.currentValue = value;
		
		// Clamping means ModifyValue(30) on 90 ends at 100, not 120.
		if (this.currentValue < this.minValue) {
			this.currentValue = this.minValue;
		}
		if (this.currentValue > this.maxValue) {
			this.currentValue = this.maxValue;
		}
	}

	public int GetCurrentValue () {
		return this.currentValue;
	}

	public void IncreaseValueByOne() {
		this.SetCurrentValue (this.currentValue + 1);
	}

	public void ModifyValue(int modifier) {
		this.SetCurrentValue (this.currentValue + modifier);
	}

	public void ReduceValueByOne() {
		this.SetCurrentValue (this.currentValue - 1);
	}
	
}
