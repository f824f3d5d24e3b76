/*
 * Holds the prefabs an item breaks down into and the verb shown for that action, and builds a
 * comma-separated list of the resulting prefab names.
 */
using UnityEngine;

public class CanBeDisassembled : MonoBehaviour {

	public GameObject[] producesPrefab;
	public string disassembleVerb = "DISASSEMBLE";

	public GameObject[] GetProducesPrefabs() {
		return this.producesPrefab;
	}

	public string GetDisassembleVerb() {
		return this.disassembleVerb;
	}

	public string GetProducesItemsText() {

		string output = string.Empty;
		string lastName = string.Empty;

		foreach (GameObject prefab in this.producesPrefab) {
			// Skips a name only when it equals the one just before it, so [Stick, Stick, Rope]
			// gives "Stick, Rope" but [Stick, Rope, Stick] keeps both Sticks.
			if (lastName == prefab.name) {
				continue;
			}
			output = output + prefab.name + ", ";
			lastName = prefab.name;
			
		}
		
		// Trims the trailing ", "; an empty array leaves the empty string as is.
		if (output.Length > 2) {
			output = output.Remove(output.Length - 2);
		}
		
		return output;
	}

}
