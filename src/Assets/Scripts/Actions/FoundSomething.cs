/*
 * Holds an encounter's title, description and reward; DealWithTheEncounter adds foundAmount, 1 by
 * default, to foundResource.
 */
using UnityEngine;

public class FoundSomething : MonoBehaviour {

    public MultipleRemaining foundResource;

    public string encounterTitle;
    public string description;
    public int foundAmount = 1;

    public void DealWithTheEncounter()
    {
        foundResource.IncreaseRemainingCount(foundAmount);
    }
}
