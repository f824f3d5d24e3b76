/*
 * Shows the selected recipe in UI texts and performs crafting rolls. Update refreshes every text
 * and the craft/missing toggle each frame while enabled. CraftRecipe rolls for success, then on
 * failure rolls again to decide whether required gear breaks, reports the result through the
 * GenericActionHandler found by tag in Start, and finally broadcasts "CompletedCraftingNewItem"
 * for availability listeners.
 */
using UnityEngine;
using System;


public class CraftingRecipeHandler : MonoBehaviour {

	public CraftingRecipe selectedcraftingRecipe;
	public UnityEngine.UI.Text recipeTitle;
	public UnityEngine.UI.Text recipeDescription;
	public UnityEngine.UI.Text timeNeeded;
	public UnityEngine.UI.Text requiresOrConsumes;
	public UnityEngine.UI.Text youHaveText;
	public GameObject craftButton;
	public GameObject missingIngredients;

	private GenericActionHandler genericActionHandler;

	public AudioClip breakRequiredGearAudio;

	/// <summary>
	/// When false, Update leaves all texts and buttons untouched.
	/// </summary>
	public bool updateTexts = true;

	public void SelectCraftingRecipe(CraftingRecipe craftingRecipe) {
		selectedcraftingRecipe = craftingRecipe;
	}


	private void OnEnable() {
		Messenger.AddListener ("CompletedCraftingNewItem", OnCompletedCraftingNewItem);
	}

	private void OnDisable() {
		Messenger.RemoveListener ("CompletedCraftingNewItem", OnCompletedCraftingNewItem);
	}

	private void OnCompletedCraftingNewItem() {
	}

	private void Update() {
		UpdateTexts ();
	}

	private void UpdateTexts() {
		
		if (updateTexts == false) {
			return;
		}

		// Skips the refresh while the title label is inactive, which also avoids touching the
		// other labels.
		if (recipeTitle.isActiveAndEnabled == false) {
			return;
		}


		recipeTitle.text = selectedcraftingRecipe.RecipeTitle;
		recipeDescription.text = selectedcraftingRecipe.RecipeDescription;
		timeNeeded.text = "Time needed: " + selectedcraftingRecipe.GetTimeNeededToCraft () + " minutes";
		requiresOrConsumes.text = "Requires: " + selectedcraftingRecipe.GetConsumesItemsText();
		youHaveText.text = "You have: " + selectedcraftingRecipe.GetYouHaveComponentsText();
		if (selectedcraftingRecipe.GetCanBeCrafted () == true) {
			craftButton.SetActive (true);
			missingIngredients.SetActive (false);
		} else {
			craftButton.SetActive (false);
			missingIngredients.SetActive (true);
		}
	}

	// Use this for initialization
	private void Start () {
		// Needs an object tagged "GenericActionHandler" in the scene; crafting calls use this
		// reference.
		genericActionHandler = GameObject.FindWithTag ("GenericActionHandler").GetComponent<GenericActionHandler> ();
	}

	public void CraftGivenRecipe(CraftingRecipe recipe) {
		selectedcraftingRecipe = recipe;
		CraftRecipe ();
	}

	public void CraftRecipe() {
		int timeNeeded = selectedcraftingRecipe.GetTimeNeededToCraft ();
		int odds = selectedcraftingRecipe.GetOdds ();

		// Random.Range(0, 100) returns 0 to 99, so odds of 50 succeed on 50 of 100 results, and
		// odds of 100 or more always succeed.
		if (UnityEngine.Random.Range(0, 100) < odds) { 
			// success
			genericActionHandler.ShowActionUI (selectedcraftingRecipe.GetCraftActionTitle (), selectedcraftingRecipe.GetCraftActionDoneSuccessfullyText (), timeNeeded, selectedcraftingRecipe.GetCraftingAudioClip ());
			// The success text is shown before the inventory changes.
			selectedcraftingRecipe.ProduceCraftableItem ();
		} else if (UnityEngine.Random.Range (0, 100) < selectedcraftingRecipe.oddsOfBreakingRequiredGearOnFailure) { 
			// required item breaks
			genericActionHandler.ShowActionUI (selectedcraftingRecipe.GetCraftActionTitle (), selectedcraftingRecipe.GetRequiredGearBreaks().gameObject.name + " breaks!", 0,breakRequiredGearAudio);
			// On this branch the action reports 0 minutes and ConsumesGear is left untouched; only
			// the breakable gear loses one unit.
			selectedcraftingRecipe.GetRequiredGearBreaks().ReduceRemainingCountByOne ();
		} else {
			// failed to craft..
			genericActionHandler.ShowActionUI (selectedcraftingRecipe.GetCraftActionTitle (), selectedcraftingRecipe.GetCraftActionFailedText(), timeNeeded, selectedcraftingRecipe.GetCraftingAudioClip ());
			// A plain failure still spends the consumed ingredients and the full crafting time.
			selectedcraftingRecipe.ReduceConsumesGear ();
		}


		// Sent after every outcome so availability displays recheck.
		Messenger.Broadcast ("CompletedCraftingNewItem");

	}

}
