/*
 * On each StartedNewGame message, sets the count of every child under a container to zero and then
 * raises one randomly chosen child, so only that child gets a starting count.
 */
using UnityEngine;

public class StartingGearRandomizer : MonoBehaviour {

	public Transform randomStartingGearContainer;
	
	void OnEnable () {
		Messenger.AddListener("StartedNewGame", OnStartedNewGame);
	}
	
	void OnDisable () {
		Messenger.RemoveListener("StartedNewGame", OnStartedNewGame);
	}
	
	void OnStartedNewGame () {
		GenerateRandomStartingGear();
	}
	
	void GenerateRandomStartingGear () {
		int itemCount = randomStartingGearContainer.childCount;
		
		if (itemCount == 0) {
			return;
		}
		
		// Random.Range with int bounds excludes the upper bound, so with 4 children the index is 0
		// to 3.
		int selectedItemNr = Random.Range(0,itemCount);
		Transform selectedItem = randomStartingGearContainer.GetChild(selectedItemNr);
		GameObject selectedItemGO = selectedItem.gameObject;
		
		// Each child must carry a MultipleRemaining component.
		for (int i=0; i < itemCount; i++) {
			Transform child = randomStartingGearContainer.GetChild(itemCount - 1 - i);
			GameObject childGO = child.gameObject;
			MultipleRemaining multipleremaining = childGO.GetComponent<MultipleRemaining>();
			multipleremaining.ReduceRemainingCountToZero();
		}
		
		MultipleRemaining selectedMultipleRemaining = selectedItemGO.GetComponent<MultipleRemaining>();
		selectedMultipleRemaining.IncreaseRemainingCountToAfterRandomizedStartingGearSelection();
	}
	
}
