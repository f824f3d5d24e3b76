/*
 * Shows the detail panel for one selected inventory item and runs the actions on it: eat, drink,
 * cook, disassemble and throw away. SelectGear caches the item's optional components, shows only
 * the action buttons those components allow, and fills in name, description, carry space and
 * remaining or timer text. Each action uses the cached components, lowers the item's count through
 * ReduceSelectedGearRemainingCount, and broadcasts Messenger events that the inventory list and
 * the action panel react to. Cook and disassemble add one to each produced item, move it into the
 * selected item's list and select the first product.
 */
using UnityEngine;
using UnityEngine.UI;
using setting;

public class SelectedItemHandler : MonoBehaviour
{
    /// <summary>
    /// Set to null once the last unit is used up; Eat and Drink return early on null.
    /// </summary>
    public GameObject selectedGear;

	[Header("[Selected item container]")]
	public GameObject selectedGearContainerUI;

	[Header("[Currently selected gear UI]")]
	public Text labelUI;
	public Text weightUI;
	public Text remainingUI;
	public Text nameUI;	
	public Text descriptionUI;
    public GameObject craftingRequiresContainer;
	public Image icon;

    [Header("[Actions]")]
    public GameObject eatActionGO;
    public GameObject drinkActionGO;
    public GameObject cookActionGO;
    public GameObject throwAwayActionGO;
    public GameObject disassembleActionGO;
    public Text disassembleActionText;
    public Text disassembleProducesItemsText;
    public Text disassembleProducesText;

    [Header("[Selected item cache]")]
    // Cache of selected gear: MultipleRemaining, CanBeEaten, CanBeDrink (instead of icons)
    public MultipleRemaining selectedGearMultipleRemaining;    
    public CanBeEaten selectedGearCanBeEaten;
    public CanBeDrink selectedGearCanBeDrink;
    public CanBeDisassembled selectedGearCanBeDisassembled;
    public CanBeCooked selectedGearCanBeCooked;
    private ToggleVibrateSettings vibrateHandler;
    /// <summary>
    /// The cook button is hidden whenever this count has nothing remaining, whatever item is
    /// selected.
    /// </summary>
    public MultipleRemaining campfire;
    /// <summary>
    /// Fetched lazily from this object by the cook and select-sound methods; Eat and Drink use a
    /// local AudioSource on the item instead.
    /// </summary>
    AudioSource audiosource;

    // Use this for initialization
    void Start()
    {
        // Looked up by tag at start; Eat and Drink vibrate through it when a parasite roll
        // succeeds.
        vibrateHandler = GameObject.FindWithTag("VibrateHandler").GetComponent<ToggleVibrateSettings>();
    }

    void UpdateCanBeCookedActionButton()
    {
        // The campfire check comes first, so an empty campfire hides the button even for cookable
        // items.
        if (campfire.HasNothingRemaining())
        {
            cookActionGO.SetActive(false);
            return;
        }
        else if (selectedGearCanBeCooked == null)
        {
            cookActionGO.SetActive(false);
        }
        else
        {
            cookActionGO.SetActive(true);
        }
    }

	public void EatSelectedGear()
	{
        if (selectedGear == null)
        {
            return;
        }

        // The sound plays from the item's own AudioSource, so edible items need one.
        AudioSource audiosource = selectedGearCanBeEaten.GetComponent<AudioSource>();
        audiosource.clip = selectedGearCanBeEaten.eatingClip;
        audiosource.Play();

        // Calories are broadcast before the parasite roll, so food poisoning doesn't take them
        // back.
        Messenger<int>.Broadcast("AteSomething",  selectedGearCanBeEaten.GetReceiveCalories());

        int reduceThirstBy = selectedGearCanBeEaten.GetReduceThirstBy();

        if (reduceThirstBy > 0)
        {
            Messenger<int>.Broadcast("ConsumedSomethingThatReducesThirst", reduceThirstBy);
        }

        Parasites eatingParasites = selectedGear.GetComponent<Parasites>();
        // The roll happens once per bite; an item without Parasites is never spoiled.
        if (eatingParasites != null && eatingParasites.RollContainsParasites())
        {
            Messenger.Broadcast("AteSpoiledFood");
            vibrateHandler.DoVibrate();
        }

        // The count is lowered before GotRidOfSomeItems so the inventory repaint sees the new
        // count, or sees the item already moved out of the list.
        ReduceSelectedGearRemainingCount();
        Messenger.Broadcast("GotRidOfSomeItems"); 
    }

    public void DrinkSelectedGear()
    {
        if (selectedGear == null)
        {
            return;
        }
        AudioSource audiosource = selectedGearCanBeDrink.GetComponent<AudioSource>();
        audiosource.clip = selectedGearCanBeDrink.drinkingClip;
        audiosource.Play();

        Parasites parasites = selectedGear.GetComponent<Parasites>();
        // Unlike eating, a spoiled drink gives no calories: only the safe branch broadcasts
        // DrinkingSafeLiquid.
        if (parasites != null && parasites.RollContainsParasites())
        {
          Messenger.Broadcast("DrinkingSpoiledWater");
          vibrateHandler.DoVibrate();
        }
        else
        {
          Messenger<int>.Broadcast("DrinkingSafeLiquid", selectedGearCanBeDrink.GetReceiveCalories());
        }

        ReduceSelectedGearRemainingCount();

        // One unit of the item named by the drink component is added after every drink, spoiled or
        // not.
        MultipleRemaining produces = selectedGearCanBeDrink.GetProduceAfterDrinkingCompleted();
        produces.IncreaseRemainingCountByOne();

        Messenger.Broadcast("GotRidOfSomeItems");
    }

    /// <summary>
    /// At zero, GotRidOfGear is sent with the instance id before selectedGear is cleared, since the
    /// id is read from it; GearHandler then moves the object out of the shown list. Otherwise the
    /// remaining and carry-space texts are refreshed in place.
    /// </summary>
    void ReduceSelectedGearRemainingCount()
    {
        selectedGearMultipleRemaining.ReduceRemainingCountByOne();

        if (selectedGearMultipleRemaining.HasNothingRemaining())
        {
            Messenger<int>.Broadcast("GotRidOfGear", selectedGear.GetInstanceID()) ;                
            selectedGear = null;         
            HideSelectedGear();
        }
        else
        {
            remainingUI.text = selectedGearMultipleRemaining.GetRemainingCount() + " REMAINING";
            int takesCarrySpace = selectedGearMultipleRemaining.GetTakesTotalSpace();
            weightUI.text = "TAKES CARRY SPACE: " + takesCarrySpace.ToString() + " ";
        }
    }

    public void CookSelectedGear()
    {
        if (audiosource == null)
        {
            audiosource = GetComponent<AudioSource>();
        }
        audiosource.clip = selectedGearCanBeCooked.GetCookingClip();
        audiosource.Play();

        GameObject[] producesPrefabs = selectedGearCanBeCooked.GetProducesPrefabs();
        foreach (GameObject gearProducedGO in producesPrefabs)
        {       
            // Reparenting reads selectedGear's parent, so it must run before
            // ReduceSelectedGearRemainingCount, which may clear selectedGear. Products join the
            // same list as the cooked item; e.g. cooking the last raw unit adds one to each
            // product and then removes the raw item.
            gearProducedGO.transform.parent = selectedGear.transform.parent;
            MultipleRemaining producesMultipleRemaining = gearProducedGO.GetComponent<MultipleRemaining>();
            producesMultipleRemaining.IncreaseRemainingCountByOne();
        }

        ReduceSelectedGearRemainingCount();

        // GenericActionHandler answers this with the 15-minute cooking panel and sound.
        Messenger.Broadcast("CookSomething");

        // Requires at least one product. The first product becomes the new selection, which also
        // replaces a selectedGear that was just cleared.
        SelectGear(producesPrefabs[0]);
        Messenger.Broadcast("ProducedNewItems");
    }

    public void DisassembleSelectedGear()
    {
        GameObject[] producesPrefabs = selectedGearCanBeDisassembled.GetProducesPrefabs();
        foreach (GameObject gearProducedGO in producesPrefabs)
        {
            gearProducedGO.transform.parent = selectedGear.transform.parent;
            MultipleRemaining producesMultipleRemaining = gearProducedGO.GetComponent<MultipleRemaining>();
            producesMultipleRemaining.IncreaseRemainingCountByOne();
        }
        ReduceSelectedGearRemainingCount();

        // Same order as cooking: products are reparented before the count is lowered, then the
        // first product is selected; no action time or sound starts here.
        SelectGear(producesPrefabs[0]);
        Messenger.Broadcast("ProducedNewItems");

    }

    public void ThrowAwaySelectedGear()
    {
        // Removes one unit; the last unit also takes the item out of the list through
        // GotRidOfGear.
        ReduceSelectedGearRemainingCount();
        Messenger.Broadcast("GotRidOfSomeItems");
    }

    public void ShowSelectedGear()
    {
        // Panel visibility follows selectedGear; disassemble texts are cleared for items without
        // CanBeDisassembled so a previous item's text doesn't remain.
        if (selectedGear != null)
        {
            selectedGearContainerUI.gameObject.SetActive(true);

            CanBeDisassembled canBeDisassembled = selectedGear.GetComponent<CanBeDisassembled>();
            if (canBeDisassembled)
            {
                disassembleProducesText.text = canBeDisassembled.GetDisassembleVerb() + " TO GET:";
                disassembleProducesItemsText.text = canBeDisassembled.GetProducesItemsText();
            }
            else
            {
                disassembleProducesItemsText.text = string.Empty;
                disassembleProducesText.text = string.Empty;
            }
        }
        else
        {
            selectedGearContainerUI.gameObject.SetActive(false);
        }
    }

    public void HideSelectedGear()
    {
        selectedGearContainerUI.gameObject.SetActive(false);
    }

    void PlaySelectGearAudioClip(AudioClip selectclip)
    {
        if (selectclip == null)
        {
            return;
        }

        if (audiosource == null)
        {
            audiosource = GetComponent<AudioSource>();
        }
		// A clip already playing on this source, such as the cooking sound, isn't cut off by the
		// selection sound.
		if (audiosource.isPlaying)
		{
			return;
		}
        audiosource.clip = selectclip;
        audiosource.Play();
    }

	// Populate actions
    public void SelectGear(GameObject go)
    {
		selectedGear = go;
        ShowSelectedGear();

        // The label is cleared here and set again only by the timer block at the end, so items
        // without TimeDestroys show no label.
        labelUI.text = string.Empty;
        selectedGearCanBeEaten = go.GetComponent<CanBeEaten>();
        if (selectedGearCanBeEaten == null)
        {
            // gear can't be eaten
            eatActionGO.SetActive(false);
        }
        else
        {
            // gear can be eaten
            eatActionGO.SetActive(true);
        }

        selectedGearCanBeDrink = go.GetComponent<CanBeDrink>();
        if (selectedGearCanBeDrink == null)
        {
            // gear doesn't hold any 'water'
            drinkActionGO.SetActive(false);
        }
        else
        {
           
            // gear does hold 'water'
            drinkActionGO.SetActive(true);
        }

        selectedGearCanBeCooked = go.GetComponent<CanBeCooked>();
        UpdateCanBeCookedActionButton();

        selectedGearCanBeDisassembled = go.GetComponent<CanBeDisassembled>();
		if (selectedGearCanBeDisassembled != null)
		{
            disassembleActionGO.SetActive(true);
            disassembleActionText.text = selectedGearCanBeDisassembled.GetDisassembleVerb();
		}
		else
		{
  		    disassembleActionGO.SetActive(false);
		}


		NameAndInformation nameAndInformation = go.GetComponent<NameAndInformation>();
		if (nameAndInformation != null)
		{
            nameUI.text = nameAndInformation.GetTitle();
            string calory = string.Empty;

            // Calories come from the eat component when both components exist; drink calories are
            // shown only for items that can't be eaten.
            if (selectedGearCanBeEaten != null)
            {
                calory = " Calories: " + selectedGearCanBeEaten.GetReceiveCalories();
            }
            else if (selectedGearCanBeDrink != null)
            {
                calory = " Calories: " + selectedGearCanBeDrink.GetReceiveCalories();
            }

            descriptionUI.text = nameAndInformation.GetDescription() + calory;			
			PlaySelectGearAudioClip(nameAndInformation.GetSelectedAudioClip());
			throwAwayActionGO.SetActive(nameAndInformation.canBeThrownAway);
		} 

        remainingUI.text = string.Empty;
        selectedGearMultipleRemaining = go.GetComponent<MultipleRemaining>();
        if (selectedGearMultipleRemaining == null)
        {
            // Without MultipleRemaining, the carry-space text isn't refreshed and the durability
            // and timer texts are skipped.
            return;
        }

		int takesCarrySpace = selectedGearMultipleRemaining.GetTakesTotalSpace();
		weightUI.text = "TAKES CARRY SPACE: " + takesCarrySpace.ToString() + " ";
        // The remaining text is overwritten in order (count, then durability uses, then timer
        // text), so the last component present decides what is shown.
        remainingUI.text = selectedGearMultipleRemaining.GetRemainingCount() + " REMAINING";
        

        Durability durability = go.GetComponent<Durability>();
        if (durability)
        {
            remainingUI.text = durability.GetDurability() + " USES REMAINING";
        }



        TimeDestroys destroytimer = go.GetComponent<TimeDestroys>();
        if (destroytimer)
        {
            int hours = destroytimer.GetHoursBeforeDestroyed();
            if (destroytimer.GetUseDecayText())
            {
                remainingUI.text = "SPOILS IN " + hours + " HOURS";
            }
            else
            {
                // Burn times under one hour, including 0, get a fixed text instead of a count of
                // hours.
                if (hours >= 1) {
                    remainingUI.text = "WILL BURN " + hours + " HOURS";
                }
                else
                {
                    remainingUI.text = "WON'T BURN MORE THAN AN HOUR";
                }
            }
            labelUI.text = destroytimer.GetLabelBeforeDestroying();
        }
    }
}
