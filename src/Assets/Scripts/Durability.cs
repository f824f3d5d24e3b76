/*
 * Holds an inspector-set durability number and its label, exposed through getters.
 */
using UnityEngine;

public class Durability : MonoBehaviour {

	public int durability;
	public string durabilityLabel;

	public int GetDurability() {
		return this.durability;
	}

	public string GetDurabilityLabel() {
		return this.durabilityLabel;
	}

}
