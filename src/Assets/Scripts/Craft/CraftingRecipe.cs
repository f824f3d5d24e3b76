/*
 * Holds one craftable item's settings and the inventory logic for it. Availability requires every
 * RequiredGear in both arrays to pass and the produced gear to be below its maximum. A successful
 * craft consumes only ConsumesGear and adds amountToProduce to producesGear, while RequiresGear
 * entries are checked but never reduced. A handler rolls against GetOdds and calls
 * ProduceCraftableItem or ReduceConsumesGear.
 */
using UnityEngine;
using System.Collections.Generic;

public class CraftingRecipe : MonoBehaviour {

	public string RecipeTitle;
	public string RecipeDescription;
	public int CraftingTime = 30;

	[Header ("[craftaction]")]
	public AudioClip craftingAudioClip;
	public string craftActionTitle;
	public string craftActionDoneSuccessfullyText;
	public string craftActionFailedText;

	/// <summary>
	/// Percent chance, read by the handler, that requiredGearThatMightBreak loses one unit after a
	/// failed success roll.
	/// </summary>
	public int oddsOfBreakingRequiredGearOnFailure;
	public MultipleRemaining requiredGearThatMightBreak;

	/// <summary>
	/// While this gear has one or more units, GetOdds subtracts reduceSuccessOddsBy from
	/// oddsOfSuccess.
	/// </summary>
	public MultipleRemaining reducesSuccessOdds;
	public int reduceSuccessOddsBy;


	[Header ("[requires]")]
	// you have to have amount of these to craft this
	public RequiredGear[] RequiresGear;

	[Header ("[consumes]")]
	public RequiredGear[] ConsumesGear;



	[Header ("[produces gear]")]
	// if crafting is a success, you get x amount of this gear
	public MultipleRemaining producesGear;

	[Header ("[success]")]
	public int oddsOfSuccess = 50;




	// produces this gear + amount


	public int amountToProduce = 1;



	public string GetCraftActionDoneSuccessfullyText() {
		return craftActionDoneSuccessfullyText;
	}

	public string GetCraftActionFailedText() {
		return craftActionFailedText;
	}

	public string GetCraftActionTitle() {
		return craftActionTitle;
	}

	public AudioClip GetCraftingAudioClip() {
		return craftingAudioClip;
	}

	public MultipleRemaining GetProducesGear() {
		return producesGear;
	}

	public MultipleRemaining GetRequiredGearBreaks() {
		return requiredGearThatMightBreak;
	}

	/// <summary>
	/// Example: oddsOfSuccess 50 and reduceSuccessOddsBy 20 give 30 while reducesSuccessOdds holds
	/// any units, otherwise 50.
	/// </summary>
	public int GetOdds() {
		if (reducesSuccessOdds != null && reducesSuccessOdds.HasOneOrMoreRemaining ()) {
			return oddsOfSuccess - reduceSuccessOddsBy;
		}
		return oddsOfSuccess;
	}

	public string GetDescription() {
		return RecipeDescription;
	}

	public int GetTimeNeededToCraft() {
		return CraftingTime;
	}



	/// <summary>
	/// Joins the entries of both arrays with ", " separators, RequiresGear first.
	/// </summary>
	public string GetYouHaveComponentsText() {
		string text = string.Empty;

		foreach (RequiredGear required in RequiresGear) {
			text += required.GetYouHaveText () + ", ";
		}
		foreach (RequiredGear required in ConsumesGear) {
			text += required.GetYouHaveText () + ", ";
		}
		// Strips the trailing ", "; with both arrays empty the text stays empty and nothing is
		// removed.
		if (text.Length > 2) {
			text = text.Remove (text.Length - 2);
		}

		return text;
	}



	public string GetConsumesItemsText() {
		string text = string.Empty;

		foreach (RequiredGear required in RequiresGear) {
			text += required.GetConsumesText () + ", ";
		}
		foreach (RequiredGear required in ConsumesGear) {
			text += required.GetConsumesText () + ", ";
		}
		if (text.Length > 2) {
			text = text.Remove (text.Length - 2);
		}

		return text;
	}


	/// <summary>
	/// ConsumesGear is checked before RequiresGear, and the first failing entry ends the check.
	/// </summary>
	public bool GetCanBeCrafted() {
		foreach (RequiredGear required in ConsumesGear) {
			if (required.GetCanBeCrafted () == false) {
				return false;
			}
		}
		foreach (RequiredGear required in RequiresGear) {
			if (required.GetCanBeCrafted () == false) {
				return false;
			}
		}
		// A recipe whose output is already at its maximum counts as not craftable even when every
		// ingredient is present.
		if (HasProducedMaxAmountOfGear () == true) {
			return false;
		}

		return true;
	}

	/// <summary>
	/// Each consumed entry loses its own required amount; the failure path in the handler calls
	/// this too, so ingredients are spent either way.
	/// </summary>
	public void ReduceConsumesGear() {
		
		foreach (RequiredGear required in ConsumesGear) {
			MultipleRemaining rem = required.GetRemaining ();
			rem.ReduceRemainingCountBy (required.GetRequiredAmount());
		}
	}

	/// <summary>
	/// Ingredients are deducted before the output is added.
	/// </summary>
	public void ProduceCraftableItem() {

		ReduceConsumesGear ();

		// produce gear
		producesGear.IncreaseRemainingCount(amountToProduce);

	}

	public bool HasProducedMaxAmountOfGear() {
		return producesGear.ReachedMaxRemaining ();
	}


}
