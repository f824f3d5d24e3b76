/*
 * Describes one recipe: its crafting time, title and description, the gear counters and amounts it
 * consumes, and the counter it produces into. GetCanBeCrafted checks every required counter
 * against its amount and refuses once the product counter sits at its maximum. The two text
 * builders join each requirement's text with commas for display. RequiredGear pairs one counter
 * with the amount a recipe needs and formats both.
 */
using UnityEngine;

public class Craftable : MonoBehaviour {

	public int craftingTimeMinutesRequired;

	public string recipeTitle;
	public string recipeDescription;

	[Header("[consumes]")]
	public RequiredGear[] consumesGear;

	[Header("[produces gear]")]
	public MultipleRemaining producesGear;
	public int amountToProduce = 1;


	public int GetCraftingTimeMinutesRequired() {
		return this.craftingTimeMinutesRequired;
	}

	public RequiredGear[] GetConsumesGear() {
		return this.consumesGear;
	}

	public string GetRecipeTitle() {
		return this.recipeTitle;
	}

	public string GetRecipeDescription() {
		return this.recipeDescription;
	}

	public string GetConsumesItemsText () {

		string output = string.Empty;

		// Joins each entry's text with ", " and then drops the trailing separator; with no entries
		// the result stays empty.
		foreach (RequiredGear consumes in consumesGear) {
			output = output + consumes.GetConsumesText() + ", ";

		}

		if (output.Length > 2) {
			output = output.Remove(output.Length - 2);
		}

		return output;
	}

	public string GetYouHaveItemsText () {
		
		string output = string.Empty;
		
		foreach (RequiredGear consumes in consumesGear) {
			output = output + consumes.GetYouHaveText() + ", ";
			
		}
		
		if (output.Length > 2) {
			output = output.Remove(output.Length - 2);
		}
		
		return output;
	}

	public bool GetCanBeCrafted () {
		// Any single unmet requirement returns false, while an empty consumesGear array passes
		// this loop.
		foreach (RequiredGear consumes in consumesGear) {
			if (consumes.GetCanBeCrafted() == false) {
				return false;
			}
		}

		// ReachedMaxRemaining tests equality, so this blocks crafting only when the product count
		// is exactly at its maximum.
		if (this.HasProducedMaxAmountOfGear()) {
			return false;
		}

		return true;
	}

	public bool HasProducedMaxAmountOfGear () {
		return this.producesGear.ReachedMaxRemaining ();
	}
	

	public MultipleRemaining GetProducesGear() {
		return this.producesGear;
	}

	public int GetAmountToProduce() {
		return this.amountToProduce;
	}
}

[System.Serializable]
public class RequiredGear {
	public MultipleRemaining gear;
	public int amount = 1;

	public MultipleRemaining GetRemaining () {
		return this.gear;
	}

	public string GetConsumesText () {
		string output = this.gear.gameObject.name;

		// Shows the amount only above one: gear named Wood with amount 3 reads "Wood (3)", and
		// with amount 1 just "Wood".
		if (this.amount > 1) {
			output = output + " (" + this.amount + ")";
		} else {
			output += string.Empty;
		}

		return output;
	}

	public string GetYouHaveText () {
		string output = this.gear.gameObject.name;
		string outputCount = this.gear.GetRemainingCount().ToString ();
		// Counts above ten are capped in the label, so 14 held reads "name (10+)", while exactly
		// 10 still shows "(10)".
		if (this.gear.GetRemainingCount () > 10) {
			outputCount = "10+";
		}
		output = output + " (" + outputCount + ")";
		
		return output;
	}

	bool GetRequiresMultiple() {
		if (this.amount > 1) {
			return true;
		}
		return false;
	}

	public GameObject GetRequiredGear () {
		return this.gear.gameObject;
	}

	public int GetRequiredAmount () {
		return this.amount;
	}

	/// <summary>
	/// True when the counter holds at least the amount; 2 held against 3 required fails.
	/// </summary>
	public bool GetCanBeCrafted () {
		return this.gear.HasRemainingAtLeast (this.GetRequiredAmount());
	}
}
