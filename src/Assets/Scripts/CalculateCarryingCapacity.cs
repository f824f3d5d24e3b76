/*
 * Compares the total space taken by the items in several inventories with an allowed weight. The
 * allowed weight is a base value, plus bonuses from gear, minus a stamina penalty. It recomputes
 * when inventory pages turn, items are dropped, crafting finishes or the travel screen opens, and
 * then draws a progress bar and a "used / allowed" label.
 */
using UnityEngine;
using UnityEngine.UI;

public class CalculateCarryingCapacity : MonoBehaviour {
	
	public Text carryingCapacityText;
	public RectTransform carryingCapacityProgress;
	/// <summary>
	/// Only CalculateMaximumCarryingCapacity writes this value, so GetIsCarryingTooMuch compares
	/// against whatever was last computed in Start or in an update.
	/// </summary>
	private int allowedTotalWeight;
	public MultipleRemaining stamina;

	public Transform[] inventories;
	public MultipleRemaining[] gearThatIncreasesCarrySpace;
	public int initialAllowedTotalWeight = 5;
	
	void OnEnable () {
		Messenger.AddListener("InventoryPageTurned", OnInventoryPageTurned);
		Messenger.AddListener("GotRidOfSomeItems", OnGotRidOfSomeItems);
		Messenger.AddListener("CraftingCompleted", OnCraftingCompleted);

	}

	void OnDisable () {
		Messenger.RemoveListener("InventoryPageTurned", OnInventoryPageTurned);
		Messenger.RemoveListener("GotRidOfSomeItems", OnGotRidOfSomeItems);
		Messenger.RemoveListener("CraftingCompleted", OnCraftingCompleted);
	}
	public void OpenTravelScreen () {
		UpdateCarryingCapacity();
	}

	void OnCraftingCompleted () {
		UpdateCarryingCapacity();
	}
	
	void OnInventoryPageTurned () {
		UpdateCarryingCapacity();
	}

	void OnGotRidOfSomeItems () {
		UpdateCarryingCapacity();
	}

	/// <summary>
	/// Over capacity means strictly more than the allowed weight, so a total equal to the limit
	/// returns false.
	/// </summary>
	public bool GetIsCarryingTooMuch () {
		int totalWeight = 0;
		foreach (Transform inventory in inventories) {
			totalWeight += CalculateInventorySpaceTaken(inventory);
		}
		if (totalWeight > allowedTotalWeight) {
			return true;
		}
		return false;
	}

	void Start () {
		CalculateMaximumCarryingCapacity();
	}

	/// <summary>
	/// The base weight is reset on every call, so gear bonuses are re-added from scratch rather
	/// than piling up.
	/// </summary>
	void CalculateMaximumCarryingCapacity () {
		allowedTotalWeight = initialAllowedTotalWeight;
		foreach (MultipleRemaining gear in gearThatIncreasesCarrySpace) {
			allowedTotalWeight += gear.GetIncreasesCarryingSpaceIfSomethingRemaining();
		}

		// if stamina is 0% you can't manage to carry as much
		if (allowedTotalWeight > 10 && stamina.HasNothingRemaining()) {
			allowedTotalWeight -= 10;
		}
	}
	
	void UpdateCarryingCapacity () {
		CalculateMaximumCarryingCapacity();
		int totalWeight = 0;
		foreach (Transform inventory in inventories) {
			totalWeight += CalculateInventorySpaceTaken(inventory);
		}

		// The float cast avoids integer division. For example, 6 of 8 gives 0.75, then 75 percent,
		// then 300 px of a 400 px bar. Overloads are clamped to 400.
		float progress = ((float)totalWeight / allowedTotalWeight);
		progress *= 100;
		int flooredProgress = Mathf.FloorToInt(progress * 4);
		if (flooredProgress > 400) {
			flooredProgress = 400;
		}
		carryingCapacityProgress.sizeDelta = new Vector2(flooredProgress, 60);
		carryingCapacityText.text = totalWeight + " / " + allowedTotalWeight;
	}

	/// <summary>
	/// Every direct child of an inventory must carry a MultipleRemaining component for its space to
	/// be counted.
	/// </summary>
	int CalculateInventorySpaceTaken (Transform transform) {
		int spaceTaken = 0;
		for (int i = 0; i < transform.childCount; i++) {
			Transform child = transform.GetChild(i);
			MultipleRemaining inventoryItem = child.gameObject.GetComponent<MultipleRemaining>();
			spaceTaken += inventoryItem.GetTakesTotalSpace();
		}
		return spaceTaken;
	}
}
