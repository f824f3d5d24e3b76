/*
 * Runs travel between locations. It tracks the current LocationArea, fills the locationArea choice
 * panels with randomly picked destinations, and carries out a move when a choice button is
 * pressed. A move sets the new location and subtracts its miles from travelProgress, which ends
 * the game at zero or otherwise shows a timed travel action through GenericActionHandler. It then
 * rolls new choices, swaps the travel panel for the action panel, and grants found items and local
 * resources. Messenger events announce arrival at named places, location changes and walking.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LocationHandler : MonoBehaviour
{	
    public LocationArea startingLocation;
    public LocationArea currentLocation;

    public GameObject travelContainer;
    public GameObject actionContainer;
    public GameObject victoryUI;

    // Resources
    public GenericActionHandler genericAction;
    public MultipleRemaining cordageMaterial;

    // Found something
    public GameObject foundSomethingContainer;
    public Text foundSomethingText;    

    // Current location information
    public Text currentLocationText;
    public Text currentLocationText2;

    // Travel information, locationarea GameObjects
    public GameObject[] locationArea;
    
    // Mile counter for total location traveled, and days passed.
    public MultipleRemaining travelProgress;

    // Day counter
    public MultipleRemaining daysSurvived;

    public AudioClip walkClip;

    public Text[] areaName;

    public GameObject theEndButton;
    public Text resultTexts;

    // Use this for initialization
    void Start ()
    {

    }

    void TravelToNewLocation(LocationArea newLocation)
    {
        // Order matters: the location is set first because progress, new choices and found items
        // all read currentLocation. Lake and Creek are recognised by GameObject name, so renaming
        // those objects stops their events.
        SetCurrentLocation(newLocation);
        UpdateTravelProgress();
        GenerateNewLocations();
        HideTravelContainerAndActivateActions();
        CheckIfFoundSomethingUseful();

        if (newLocation.gameObject.name == "Lake")
        {           
            Messenger.Broadcast("ArrivedToLake");
        }
        if (newLocation.gameObject.name == "Creek")
        {          
            Messenger.Broadcast("ArrivedToCreek");
        }
        Messenger.Broadcast("TraveledToNextLocation");
    }

    void UpdateTravelProgress()
    {
        int traveledMiles = currentLocation.GetCloserToSafety(); // miles
        travelProgress.ReduceRemainingCountBy(traveledMiles);

        // Zero or below starts the end sequence and shows no travel panel. If the remaining count
        // still equals its maximum, as after a 0-mile step from the start, no walking event or
        // travel panel is shown.
        if (travelProgress.GetRemainingCount() <= 0)
        {
            HandleEndOfGame();
            
        }
        else if (travelProgress.GetRemainingCount() != travelProgress.GetRemainingMax())
        {
            int travelTime = currentLocation.GetTravelTime(); // hours
            // Hours are turned into minutes, e.g. 2 hours become 120, which ShowActionUI shows as
            // "2 hours", or doubles when the player is exhausted.
            int minutes = travelTime * 60;
            Messenger.Broadcast("StartedWalking");

            genericAction.ShowActionUI("TRAVELING", "You traveled " + traveledMiles + " miles. You are now at " + currentLocation.GetTitle(), minutes, walkClip);
        }
    }

    public LocationArea GetCurrentLocation()
    {
        return currentLocation;
    }

    public void SetStartingLocation(LocationArea newLocation)
    {
        // Unlike TravelToNewLocation, this only sets the location and rolls choices: no progress,
        // found items or arrival events.
        SetCurrentLocation(newLocation);
        GenerateNewLocations();
    }

    void GenerateNewLocations()
    {
        // The count must not exceed locationArea.Length, since UpdateLocationArea indexes the
        // panels by i.
        int amountOfNewLocationsToGenerate = currentLocation.GetNewLocationsToGenerateCount();
        // Start by hiding all generated location UI's
        for (int i = 0; i < locationArea.Length; i++)
        {
            locationArea[i].SetActive(false);
        }

        for (int i = 0; i < amountOfNewLocationsToGenerate; i++)
        {
            // generate new locations and show them
            LocationArea newLocationArea = currentLocation.GetRandomAreaTemplate();
            newLocationArea.GenerateCloserToSafety();
            UpdateLocationArea(newLocationArea, i);
        }
    }

    void HideTravelContainerAndActivateActions()
    {
        travelContainer.SetActive(false);
        actionContainer.SetActive(true);
    }

    // Chance to find useful items, increase by one
    void CheckIfFoundSomethingUseful()
    {
        // Random.Range with ints excludes the upper bound, so a value from 0 to 99 below 50 is a
        // 50% chance; the found index likewise ranges from 0 to count-1.
        if (Random.Range(0, 100) < 50)
        {
            int count = currentLocation.findSomething.Length;
            if (count > 0)
            {
                int foundIndex = Random.Range(0, count);

                MultipleRemaining foundBonus = currentLocation.findSomething[foundIndex];
                foundBonus.IncreaseRemainingCountByOne();

                foundSomethingContainer.SetActive(true);
                foundSomethingText.text = "There's something useful here. You found " + foundBonus.gameObject.name;
            }
        }

        // Each location has resources, increase by one per resource each time you travel.
        for (int i = 0; i < currentLocation.hasResources.Length; i++)
        {
            MultipleRemaining resource = currentLocation.hasResources[i];
            resource.IncreaseRemainingCountByOne();
        }
    }

    void SetCurrentLocation(LocationArea newLocation)
    {
        // currentLocation is null only before the first location is set, when there is no previous
        // background to hide.
        if (currentLocation != null)
        {
            currentLocation.locationBackgroundGO.SetActive(false);
        }
        currentLocation = newLocation;
        currentLocation.locationBackgroundGO.SetActive(true);
        UpdateCurrentLocationInformation();
        Messenger.Broadcast("UpdatedCurrentLocation");
    }

    void HandleEndOfGame()
    {
        victoryUI.SetActive(true);
        // Both coroutines start together, so the result text appears 10 seconds and the end button
        // 20 seconds after victory.
        StartCoroutine(WaitToShowResultText(10f));
        StartCoroutine(WaitToShowEndButton(20f));
    }

    IEnumerator WaitToShowEndButton(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        theEndButton.SetActive(true);
    }
    
    IEnumerator WaitToShowResultText(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        // daysSurvived is read when the text appears, 10 seconds after the end, not at the moment
        // the game ended.
        resultTexts.text = "YOU TRAVELED FOR " + daysSurvived.GetRemainingCount() + " DAYS AND MADE YOUR WAY TO SAFETY. ";
    }


    // Initial population, or update UI for new location templates (including colors). index should order them A B or C..
    private void UpdateLocationArea(LocationArea areaTemplate, int index)
    {
        locationArea[index].SetActive(true);
        LocationAreaUI locationAreaUI = locationArea[index].GetComponent<LocationAreaUI>();
        locationAreaUI.PopulateUI(areaTemplate);
    }

    public void TravelToLocationA()
    {
        // Buttons A, B and C read panels 0, 1 and 2, so locationArea needs at least three entries
        // for all three to work.
        int index = 0;
        LocationAreaUI locAreaUI = locationArea[index].GetComponent<LocationAreaUI>();
        TravelToNewLocation(locAreaUI.GetLocationArea());
    }

    public void TravelToLocationB()
    {
        int index = 1;
        LocationAreaUI locAreaUI = locationArea[index].GetComponent<LocationAreaUI>();
        TravelToNewLocation(locAreaUI.GetLocationArea());
    }

    public void TravelToLocationC()
    {
        int index = 2;
        LocationAreaUI locAreaUI = locationArea[index].GetComponent<LocationAreaUI>();
        TravelToNewLocation(locAreaUI.GetLocationArea());
    }

    private void Update()
    {
    }

    private void UpdateCurrentLocationInformation()
    {
        currentLocationText.text = currentLocation.GetTitle();
        currentLocationText2.text = currentLocation.GetTitle();
    }
}
