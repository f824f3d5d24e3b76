/*
 * Holds an inspector-set carry-space bonus, read through a getter.
 */
using UnityEngine;

public class IncreaseCarrySpace : MonoBehaviour {

	public int increasesCarrySpaceBy;

	public int GetIncreasesCarrySpaceBy() {
		return this.increasesCarrySpaceBy;
	}

}
