/*
 * Displays a selected Craftable's details and crafts it directly, without a success roll. Craft
 * reports the action through the GenericActionHandler found by tag in Start, deducts each consumed
 * ingredient, adds the produced amount, hides the panel and broadcasts "CraftingCompleted".
 */
using UnityEngine;
using UnityEngine.UI;

public class RecipeHandler : MonoBehaviour
{


	public GameObject selectedRecipeContainer;
	public Craftable selectedRecipe;
	public Text recipeName;
	public Text recipeDescription;
	public Text craftingRequiresResources;
	public Text craftingRequiresTime;
	public Text youHaveResources;
	public GameObject craftButtonGO;


	public AudioClip craftingAudioClip;


	private GenericActionHandler genericActionHandler;

	public void SelectRecipe (Craftable recipe)
	{

		selectedRecipe = recipe;
		selectedRecipeContainer.SetActive (true);

		recipeName.text = recipe.GetRecipeTitle ();
		recipeDescription.text = recipe.GetRecipeDescription ();

		craftingRequiresResources.text = recipe.GetConsumesItemsText ();
		craftingRequiresTime.text = recipe.GetCraftingTimeMinutesRequired ().ToString () + " minutes";
		youHaveResources.text = recipe.GetYouHaveItemsText ();

		// The craft button reflects availability only at selection time; it is not refreshed
		// afterward.
		if (recipe.GetCanBeCrafted () == true) {
			craftButtonGO.SetActive (true);
		} else {
			craftButtonGO.SetActive (false);
		}
	}

	public void Craft ()
	{ 
		int craftingTimeMinutesRequired = selectedRecipe.GetCraftingTimeMinutesRequired ();

		// The result text is built from the produced gear's GameObject name.
		string titleOnCraft = "CRAFTING " + selectedRecipe.GetRecipeTitle ();
		string resultName = selectedRecipe.GetProducesGear ().gameObject.name;
		string resultOnCraft = "YOU GOT " + resultName;
		genericActionHandler.ShowActionUI (titleOnCraft, resultOnCraft, craftingTimeMinutesRequired, craftingAudioClip);

		// Ingredients are deducted after the action UI is started, each by its own required
		// amount.
		foreach (RequiredGear consumption in selectedRecipe.GetConsumesGear()) {
			MultipleRemaining remaining = consumption.GetRemaining ();
			remaining.ReduceRemainingCountBy (consumption.GetRequiredAmount ());
		}

		MultipleRemaining producesGear = selectedRecipe.GetProducesGear ();
		producesGear.IncreaseRemainingCount (selectedRecipe.GetAmountToProduce());

		// Clears the selection, so Craft needs a new SelectRecipe call before it runs again.
		ResetRecipe ();

		Messenger.Broadcast ("CraftingCompleted");
	}

	private void Start ()
	{
		genericActionHandler = GameObject.FindWithTag ("GenericActionHandler").GetComponent<GenericActionHandler> ();
	}

	public void ResetRecipe ()
	{
		selectedRecipe = null;
		selectedRecipeContainer.SetActive (false);
	}

	public GameObject GetSelectedRecipe ()
	{
		// Returns null when nothing is selected, otherwise the recipe's GameObject.
		if (selectedRecipe == null) {
			return null;
		}
		return selectedRecipe.gameObject;
	}
}
