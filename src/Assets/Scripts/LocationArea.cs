/*
 * Describes one travel destination: its resources, a random distance gained toward safety, a
 * random travel time, the day range in which it can appear, and the areas it can lead to.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class LocationArea : MonoBehaviour {
	public string title;
	public GameObject locationBackgroundGO;
	public bool isFinalLocation;
	
	public bool hasWood;
	public bool hasFish;
	public bool hasWaterSource;
	public bool hasAnimalsToTrap;
	public bool hasGoodShelter;

	public bool hasCordageMaterial;

	public bool hasBetterVisibility;
	public bool hasPoorVisibility;

	public bool hasPossiblyExtraGear;
	
	public int closerToSafetyCurrent;
	public int closerToSafetyMin;
	public int closerToSafetyMax;
	
	public int travelTimeMin;
	public int travelTimeMax;
	
	public MultipleRemaining[] findSomething;
	
	public MultipleRemaining[] hasResources;
	
	// which locations to forward to
	public LocationArea leadsToSpecialLocation;
	public LocationArea[] leadsToLocation;
	
	// how many days must have passed to show this area, 0 is at the beginning of the game
	public int availableForVisitingStartDay;
	/// <summary>
	/// The last day is exclusive, so visiting is allowed while the day count is below this value.
	/// </summary>
	public int availableForVisitingLastDay = 9999;

	private MultipleRemaining currentDayCounter;
	
	public string GetTitle () {
		return title;
	}

	/// <summary>
	/// Unity's integer Random.Range excludes its upper bound, hence the +1; a min of 3 and max of 5
	/// gives 3, 4 or 5. The result is stored, unlike travel time.
	/// </summary>
	public void GenerateCloserToSafety () {
		closerToSafetyCurrent = UnityEngine.Random.Range(closerToSafetyMin, closerToSafetyMax + 1);
	}

	public int GetCloserToSafety () {
		return closerToSafetyCurrent;
	}
	
	/// <summary>
	/// Rolls a new value on every call, using the same inclusive range as the distance.
	/// </summary>
	public int GetTravelTime () {
		int travelTimeCurrent = UnityEngine.Random.Range(travelTimeMin, travelTimeMax + 1);
		return travelTimeCurrent;
	}
	
	public bool GetIsFinalLocation () {
		return isFinalLocation;
	}

	void Start () {
		currentDayCounter = GameObject.FindWithTag("DaysSurvived").GetComponent<MultipleRemaining>();
	}

	public bool IsAvailableForVisiting () {
		// Looked up again here because this can be called before Start has run.
		if (currentDayCounter == null) {
			currentDayCounter = GameObject.FindWithTag("DaysSurvived").GetComponent<MultipleRemaining>();
		}
		// With a start of 2 and a last day of 5, days 2, 3 and 4 qualify.
		if (currentDayCounter.GetRemainingCount() >= availableForVisitingStartDay && 
				currentDayCounter.GetRemainingCount() < availableForVisitingLastDay) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// Range(0, 100) below 10 is 10 of 100 outcomes. Otherwise leadsToLocation must be non-empty,
	/// or indexing fails.
	/// </summary>
	public LocationArea GetRandomAreaTemplate () {
		// 10% that you get the special area:
		if (leadsToSpecialLocation != null && leadsToSpecialLocation.IsAvailableForVisiting() && 
				UnityEngine.Random.Range(0, 100) < 10) {
			return leadsToSpecialLocation;
		}
		return leadsToLocation[UnityEngine.Random.Range(0, leadsToLocation.Length)];
	}

	public int GetNewLocationsToGenerateCount () {
		// better visibility = you can choose from more places to go to right away!
		if (hasBetterVisibility) {
			return 3;
		}
		if (hasPoorVisibility) {
			return 1;
		}
		// default is 2 locations when visibility is normal
		return 2;
	}

	public string GetExtraResourcesText () {
		string resources = string.Empty;
		if (hasCordageMaterial) {
			resources += "Cordage material, ";
		}
		if (hasBetterVisibility) {
			resources += "Vantage point, ";
		}
		if (hasPoorVisibility) {
			resources += "Limited visibility, ";
		}
		if (hasPossiblyExtraGear) {
			resources += "Possible gear, ";
		}

		// Removes the trailing ", ". For example, "Vantage point, " becomes "Vantage point".
		if (resources.Length > 2) {
			resources = resources.Remove(resources.Length - 2);
		} else {
			resources = "(none)";
		}

		return resources;
	}
}
