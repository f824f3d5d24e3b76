/*
 * Builds a label from the consumed-gear texts of the recipe selected by a RecipeHandler on the
 * same object, and refreshes it on each CraftingCompleted message or on an explicit call.
 */
using UnityEngine;
using UnityEngine.UI;

public class ListTrapMakingResources : MonoBehaviour {
	
	public GameObject trapResourcesText;
	private RecipeHandler trapHandler;
	public Text trapresourcesText;
	
	void Start () {
		// Set only in Start, so text updates depend on Start having run.
		trapHandler = gameObject.GetComponent<RecipeHandler>();
	}
	
	public void UpdateTrapResourcesText () {
		trapresourcesText.text = GetRequiredText();
	}
	
	void OnEnable () {
		Messenger.AddListener("CraftingCompleted", OnCraftingCompleted);
	}
	
	void OnDisable () {
		Messenger.RemoveListener("CraftingCompleted", OnCraftingCompleted);
	}
	
	void OnCraftingCompleted () {
		UpdateTrapResourcesText();
	}
	
	string GetRequiredText () {
		
		GameObject selectedRecipeGO = trapHandler.GetSelectedRecipe();
		// No selected recipe gives "(not enough)"; a recipe with no consumed gear gives an empty
		// string, because the trim runs only on strings longer than two characters.
		if (selectedRecipeGO == null) { return "(not enough)"; }
		Craftable craftableComponent = selectedRecipeGO.GetComponent<Craftable>();
		
		RequiredGear[] consumesGearArray = craftableComponent.GetConsumesGear();
		
		string tempString = string.Empty;
		
		foreach (RequiredGear singleConsumesGear in consumesGearArray) {
			tempString = tempString + singleConsumesGear.GetConsumesText() + ", ";
		}
		
		if (tempString.Length > 2) 
			tempString = tempString.Remove(tempString.Length - 2);
		
		return tempString;
	}
}
