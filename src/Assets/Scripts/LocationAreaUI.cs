/*
 * Fills a location card's title, resource icons, extra-resource text, distance and travel-time
 * labels from a LocationArea, and keeps that area for later retrieval.
 */
using UnityEngine;
using UnityEngine.UI;

public class LocationAreaUI : MonoBehaviour {
	
	public LocationArea locationArea;

	public Text title;
	public GameObject wood;
	public GameObject fish;
	public GameObject trap;
	public GameObject shelter;
	public Text extraResources;
	public Text closerToSafety;
	public Text travelTime;
	
	public void PopulateUI (LocationArea area) {
		this.locationArea = area;
		title.text = area.GetTitle();

		wood.SetActive(area.hasWood);
		trap.SetActive(area.hasAnimalsToTrap);
		fish.SetActive(area.hasFish);
		shelter.SetActive(area.hasGoodShelter);
		extraResources.text = area.GetExtraResourcesText();

		// Shows the stored distance, so GenerateCloserToSafety must already have run for the area
		// to show a rolled value.
		closerToSafety.text = "CLOSER TO SAFETY: " + area.GetCloserToSafety() + " MILES";
		// Shows the configured range, not a value from GetTravelTime.
		travelTime.text = "TRAVEL TIME: " + area.travelTimeMin + "-" + area.travelTimeMax + " HOURS";
	}

	public LocationArea GetLocationArea () {
		return this.locationArea;
	}
}
