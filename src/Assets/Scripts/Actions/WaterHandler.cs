/*
 * Drives the water-collection panel for whichever CollectWater source was last selected. Each
 * frame it copies the source's title, description, time and requirements into the texts. It then
 * shows either the fill button or the missing-ingredients notice, depending on GetCanBeCrafted.
 * Filling shows the timed action first, then asks the source to collect.
 */
using UnityEngine;
using UnityEngine.UI;

public class WaterHandler : MonoBehaviour
{

    public CollectWater selectedWaterSource;
    public MultipleRemaining emptyBottle;

    public Text recipeTitle;
    public Text recipeDescription;
    public Text timeNeeded;
    public Text requiresOrConsumes;
    public GameObject fillEmptyBottlesButton;

    public GameObject missingIngredients;

    GenericActionHandler genericActionHandler;



    /// <summary>
    /// selectedWaterSource is read every frame, so it must be set, in the inspector or through this
    /// method, before the panel updates.
    /// </summary>
    public void SelectWaterSource(CollectWater source)
    {
        selectedWaterSource = source;
    }

    // Update is called once per frame
    void Update()
    {
        UpdateTexts();
    }

    void UpdateTexts()
    {
        recipeTitle.text = selectedWaterSource.RecipeTitle;
        recipeDescription.text = selectedWaterSource.RecipeDescription;
        timeNeeded.text = "Time needed: " + selectedWaterSource.CollectTime.ToString() + " minutes";
        requiresOrConsumes.text = "Requires: " + selectedWaterSource.GetConsumesItemsText();

        if (selectedWaterSource.GetCanBeCrafted())
        {
            fillEmptyBottlesButton.SetActive(true);
            missingIngredients.SetActive(false);
        }
        else
        {
            fillEmptyBottlesButton.SetActive(false);
            missingIngredients.SetActive(true);
        }
    }

    // Use this for initialization
    void Start()
    {
        genericActionHandler = GameObject.FindWithTag("GenericActionHandler").GetComponent<GenericActionHandler>();
    }
    
    public void FillEmptyBottles()
    {
        // The duration comes from GetTimeNeededToCollectWater, while the label uses CollectTime;
        // these are separate members of CollectWater.
        int durationMinutes = selectedWaterSource.GetTimeNeededToCollectWater();
        genericActionHandler.ShowActionUI("Collecting water", "Filled empty bottles", durationMinutes, null);


        // This method does not check GetCanBeCrafted itself; it relies on the fill button being
        // hidden when collecting is not possible.
        selectedWaterSource.DoCollectWater();
    }

}
