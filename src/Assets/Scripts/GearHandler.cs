/*
 * Shows the items of one inventory list, gear or food, four at a time in a fixed row of slot
 * buttons, with paging and selection. currentGearContainer holds whichever list transform is
 * shown, and its children are the items. ShowInventory and ShowFoodInventory set that list, reset
 * to page 0 and repaint. Messenger events about eating, discarding or producing items repaint
 * through populateGearContainer, and discarding a whole item first moves its GameObject out of the
 * list into a pool transform. Painting, paging and SelectGearInSlot share currentPageIndex and map
 * visible slot i to child i + page*4.
 */
using UnityEngine;
using UnityEngine.UI;

public class GearHandler : MonoBehaviour
{
	public int inventoryStartIndex;
	/// <summary>
	/// Slot buttons for one page; populateGearContainer fills at most the first four, so any
	/// entries past index 3 stay hidden.
	/// </summary>
	public GameObject[] gearSlots;

	[Header("[Gear, food]")]
	public Transform listGearContainer;
	public Transform listFoodContainer;

	public GameObject gearIcon;
	public GameObject foodIcon;

	public Text inventoryTitleUI;

    [Header("[Other]")]
	public Transform currentGearContainer;

    public SelectedItemHandler selectedItemHandler;   
    public Transform gearObjectPool; 
    public Transform allCraftingRecipesPool; 

    /// <summary>
    /// Zero-based page in the shown list; page p covers children p*4 through p*4+3.
    /// </summary>
    public int currentPageIndex;

    private void OnEnable()
    {
        // Each listener added here is removed in OnDisable with the same delegate, which ties the
        // subscriptions to the component's enabled state.
        Messenger<int>.AddListener("AteSomething", OnAteSomething);
        Messenger<int>.AddListener("GotRidOfGear", OnGotRidOfGear);
        Messenger.AddListener("GotRidOfSomeItems", OnGotRidOfSomeItems);
        Messenger.AddListener("ProducedNewItems", OnProducedNewItems);
    }

    private void OnDisable()
    {
        Messenger<int>.RemoveListener("AteSomething", OnAteSomething);
        Messenger<int>.RemoveListener("GotRidOfGear", OnGotRidOfGear);
        Messenger.RemoveListener("GotRidOfSomeItems", OnGotRidOfSomeItems);
        Messenger.RemoveListener("ProducedNewItems", OnProducedNewItems);
    }

    private void OnAteSomething(int receiveCalories)
    {
    }

    private void OnGotRidOfSomeItems()
    {
        populateGearContainer();
    }

    private void OnProducedNewItems()
    {
        populateGearContainer();
    }

    private void OnGotRidOfGear(int instanceId)
    {
        // Repaints only when the id matched a child of the shown list; an item held in the other
        // list leaves the display as it is.
        if (RemoveGearById(instanceId))
        {
            populateGearContainer();
        }
    }

    /// <summary>
    /// Finds the child of the shown list whose GameObject instance id matches and reparents it,
    /// which drops it from childCount and so from every page. Items with a Craftable go to the
    /// recipe pool and all others to the gear pool. Returns true on the first match, false when no
    /// child matches.
    /// </summary>
    private bool RemoveGearById(int instanceId)
    {
        for (int i = 0; i < currentGearContainer.childCount; i++)
        {
            Transform child = currentGearContainer.GetChild(i);
            if (child.gameObject.GetInstanceID() == instanceId)
            {
                Craftable crafted = child.gameObject.GetComponent<Craftable>();
                if (crafted)
                {
                    child.gameObject.transform.parent = allCraftingRecipesPool;
                }
                else
                {
                    child.gameObject.transform.parent = gearObjectPool;
                }
                return true;
            }
        }

        return false;
    }

    void Start()
    {
    }

	public void SelectGearInSlot(int slotIndex)
	{
		// The slot index is relative to the visible page: slot 2 on page 1 is child 2 + 1*4 = 6.
		int realSlotIndex = slotIndex + (currentPageIndex * 4);
		Transform currentItemTransform = currentGearContainer.GetChild(realSlotIndex);

        selectedItemHandler.SelectGear(currentItemTransform.gameObject);
	}

	public void ShowInventory()
	{
		inventoryTitleUI.text = "Inventory";
		foodIcon.SetActive(false);
		gearIcon.SetActive(true);

        // The page is reset before painting so a page left open in the other list isn't carried
        // over.
        currentPageIndex = 0;
		SetCurrentGearContainer(listGearContainer);
        populateGearContainer();
        // The detail panel is hidden first, and SelectFirst reopens it only when the list has an
        // item, so an empty list ends with no panel shown.
        selectedItemHandler.HideSelectedGear();
		SelectFirst();
	}

	public void ShowFoodInventory()
	{
		inventoryTitleUI.text = "Food";
		foodIcon.SetActive(true);
		gearIcon.SetActive(false);
        currentPageIndex = 0;
        SetCurrentGearContainer(listFoodContainer);
        populateGearContainer();
        selectedItemHandler.HideSelectedGear();
        SelectFirst();
	}

    // Select first item if there are something in the container
    private void SelectFirst()
    {
        if (currentGearContainer.childCount > 0)
        {
            SelectGearInSlot(0);
        }
    }

    // Deactivate all gear slot buttons
    private void ResetGearSlots()
    {
        for (int i = 0; i < gearSlots.Length; i++)
        {
            gearSlots[i].SetActive(false);
        }
    }


    // Sets the container whose items are shown
    private void SetCurrentGearContainer(Transform gearContainer)
	{
		currentGearContainer = gearContainer;
	}

	private int CalculateTotalSpaceTakenByGear()
	{
		return 0;
	}

	private void populateGearContainer()
	{
        // If you show a later page and then discard stuff, that page may no longer exist.
        if (currentPageIndex >= GetTotalAmountOfPages())
        {
            // E.g. 5 items give 2 pages; after one is discarded, 4 items give 1 page and index 1
            // falls back to 0. With an empty list there are 0 pages, and the index also becomes 0.
            currentPageIndex = 0;
        }

        // All slots are hidden first, so slots past the last item on a partial page stay hidden.
        ResetGearSlots();

		for (int i = 0; i < 4; i++)
		{
			int currentTransChildIndex = i + (currentPageIndex * 4);

            // On the last page, slots beyond the end of the list show nothing.
            if (currentTransChildIndex < currentGearContainer.childCount)
            {
                Transform currentGearTransform = currentGearContainer.GetChild(currentTransChildIndex);
                int currentInventoryItemIndex = i;
                NameAndInformation nameAndInfo = currentGearTransform.gameObject.GetComponent<NameAndInformation>();

                if (currentInventoryItemIndex < gearSlots.Length)
                {
                    gearSlots[currentInventoryItemIndex].SetActive(true);
                    MultipleRemaining currentSlotMultipleRemaining = currentGearTransform.gameObject.GetComponent<MultipleRemaining>();
                    // Both values are pushed by method name through SendMessage, so each slot
                    // object needs a component with SetGearName and SetTakesSpace.
                    gearSlots[currentInventoryItemIndex].SendMessage("SetGearName", nameAndInfo.GetTitle());
                    gearSlots[currentInventoryItemIndex].SendMessage("SetTakesSpace", currentSlotMultipleRemaining.GetTakesTotalSpace());
                }
            }
        }

		// Sent after every repaint, including repaints triggered by item events and not only by
		// the paging buttons.
		Messenger.Broadcast("InventoryPageTurned");
	}

	private int GetTotalAmountOfPages()
	{
		// The child count divided by 4f, rounded up: 0 items give 0 pages, 4 give 1 and 5 give 2.
		return Mathf.CeilToInt(currentGearContainer.childCount / 4f);
	}

	public void TurnPreviousInventoryPage()
	{
        currentPageIndex--;
        if (currentPageIndex < 0)
        {
            // Wraps from the first page to the last; Max keeps the index at 0 when the list is
            // empty and there are 0 pages.
            currentPageIndex = Mathf.Max(GetTotalAmountOfPages() - 1, 0);
        }
        populateGearContainer();
    }

	public void TurnNextInventoryPage()
	{
        currentPageIndex++;
        // Wraps from the last page back to the first.
        if (currentPageIndex >= GetTotalAmountOfPages())
        {
            currentPageIndex = 0;
        }
        populateGearContainer();
    }
}
