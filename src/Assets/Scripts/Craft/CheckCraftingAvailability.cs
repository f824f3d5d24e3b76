/*
 * Recolors a text label every frame depending on whether the linked recipe can currently be
 * crafted.
 */
using UnityEngine;
using UnityEngine.UI;

public class CheckCraftingAvailability : MonoBehaviour {

	public Text displaytext = null;
	public CraftingRecipe craftingRecipe = null;
	public Color craftingAvailableColor;
	public Color craftingNotAvailableColor;



	/// <summary>
	/// Polls the recipe each frame rather than waiting for an event, so the color follows inventory
	/// changes made anywhere.
	/// </summary>
	private void Update() {
		if (craftingRecipe.GetCanBeCrafted ()) {
			displaytext.color = craftingAvailableColor;
		} else {
			displaytext.color = craftingNotAvailableColor;
		}
	}
}
