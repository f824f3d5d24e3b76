/*
 * Runs one hour of foraging and reports it through the tagged GenericActionHandler. By day light
 * is assumed; at night a flashlight is needed, or failing that one torch is used up. Without light
 * only one wood is found. With light, extra wood and a random item from foragingGetsYouItem are
 * added, and wood stands in when that item is at its max.
 */
using UnityEngine;

public class ScavengeHandler : MonoBehaviour {

    GenericActionHandler genericActionHandler;

    public AudioClip scavengeAudioClip;
    public MultipleRemaining[] foragingGetsYouItem;
    public MultipleRemaining wood;
    public MultipleRemaining energy;
    public MultipleRemaining stamina;
    public MultipleRemaining lightsourcesFlashLight;
    public MultipleRemaining lightsourcesTorch;
    public MultipleRemaining campfire;
    public MultipleRemaining axe;
    public GameTimeTicks gametime;

    // Use this for initialization
    void Start () {
        genericActionHandler = GameObject.FindWithTag("GenericActionHandler").GetComponent<GenericActionHandler>();
    }

    /// <summary>
    /// The flashlight is checked first and is not used up; a torch loses one per night forage.
    /// </summary>
    bool UpdateLightSource()
    {
        if(lightsourcesFlashLight.HasOneOrMoreRemaining())
        {
            return true;
        }
        if (lightsourcesTorch.HasOneOrMoreRemaining())
        {
            lightsourcesTorch.ReduceRemainingCountByOne();

            return true;
        }

        return false;
    }

    void FindSomething()
    {
        string actionName = "Foraging...";
        string info = "Found ";
        int durationMinutes = 60;

        int woodAmount = 1;

        MultipleRemaining foundItem = null;
        bool hasLightsource = false;
        bool foundSomethingBesidesFood = false;

        if (gametime.IsDay())
        {
            hasLightsource = true;
        }
        else
        {
            hasLightsource = UpdateLightSource();
        }

        if (hasLightsource)
        {
            // Did we find any wood? Other than what we could not use as a lightsource
            woodAmount += Random.Range(0, 2);

            if (axe.HasOneOrMoreRemaining())
            {
                woodAmount += Random.Range(1, 3);
            }

            foundSomethingBesidesFood = true;
        }

        info += wood.gameObject.name;
        if (woodAmount > 1)
        {
            info = info + " (" + woodAmount + ")";
        }

        // Wood is added even in darkness, so every forage yields at least one.
        wood.IncreaseRemainingCount(woodAmount);

        if (foundSomethingBesidesFood)
        {


            foundItem = FindItem();


            info = info + " and " + foundItem.gameObject.name.ToLower();

            // When FindItem fell back to wood, the whole message is replaced and shows
            // woodAmount+1, because FindItem already added that extra wood; for example, 3 wood
            // plus the fallback reads "Found wood (4)".
            if(foundItem.gameObject.name == wood.gameObject.name)
            {
                info = "Found wood (" + (woodAmount+1) + ")";
            }
        }
        else
        {
            info = info + ". It's too dark to find anything else. I'd need a lightsource";
        }

        info += ". ";

        genericActionHandler.ShowActionUI(actionName, info, durationMinutes, scavengeAudioClip);

    }

    public void Scavenge()
    {


        FindSomething();
    }

    MultipleRemaining FindItem()
    {
        int itemsCount = foragingGetsYouItem.Length;

        // The array needs at least one entry, since the index is drawn from 0 up to but not
        // including Length.
        MultipleRemaining foundItem = foragingGetsYouItem[Random.Range(0, itemsCount)];

        // An item already at its max is not raised; one wood is added instead and wood is
        // returned, which FindSomething spots by comparing GameObject names.
        if(foundItem.ReachedMaxRemaining())
        {
            wood.IncreaseRemainingCountByOne();
            return wood;
        }

        foundItem.IncreaseRemainingCountByOne();

        return foundItem;
    }
}
