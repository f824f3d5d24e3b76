/*
 * Raises the sibling Value by one for every CraftingCompleted or TrapWasTriggered message, so the
 * rating counts those events up to the Value's maximum.
 */
using UnityEngine;

public class WildernessSurvivalRating : MonoBehaviour {

	private Value value;

	void OnEnable() {
		Messenger.AddListener("CraftingCompleted", OnCraftingCompleted);
		Messenger.AddListener("TrapWasTriggered", OnTrapWasTriggered);
	}
	
	void OnDisable() {
		Messenger.RemoveListener("CraftingCompleted", OnCraftingCompleted);
		Messenger.RemoveListener("TrapWasTriggered", OnTrapWasTriggered);
	}
	
	void Start () {
		this.value = this.GetComponent<Value> ();
	}
	
	
	void OnCraftingCompleted() {
		this.value.IncreaseValueByOne ();
	}
	
	void OnTrapWasTriggered() {
		this.value.IncreaseValueByOne ();
	}
}
