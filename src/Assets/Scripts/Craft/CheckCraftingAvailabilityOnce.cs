/*
 * Switches between two objects, one for an available recipe and one for an unavailable one. It
 * checks once when enabled and again whenever "CompletedCraftingNewItem" is broadcast, so changes
 * made by other events only appear after the next craft or re-enable.
 */
using UnityEngine;

public class CheckCraftingAvailabilityOnce : MonoBehaviour {

	public CraftingRecipe craftingRecipe = null;
	public GameObject craftingAvailableColorGO = null;
	public GameObject notAvailableGO = null;
	

	private void OnEnable() {
		Messenger.AddListener ("CompletedCraftingNewItem",OnCompletedCraftingNewItem);
		CheckIfCraftingIsAvailable ();
	}

	private void OnDisable() {
		Messenger.RemoveListener ("CompletedCraftingNewItem",OnCompletedCraftingNewItem);
	}

	private void OnCompletedCraftingNewItem() {
		CheckIfCraftingIsAvailable ();
	}

	/// <summary>
	/// Exactly one of the two objects ends up active.
	/// </summary>
	private void CheckIfCraftingIsAvailable() {
		if (craftingRecipe.GetCanBeCrafted ()) {
			craftingAvailableColorGO.SetActive (true);
			notAvailableGO.SetActive (false);
		} else {
			craftingAvailableColorGO.SetActive (false);
			notAvailableGO.SetActive (true);
		}
	}
}
