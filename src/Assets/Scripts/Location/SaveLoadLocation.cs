/*
 * Saves and restores the player's current location as an index into the locations array, using
 * PlayerPrefs keys per scenario. Travel updates the index by matching the LocationHandler's
 * current area name, a new game resets it to 0, and loading hands the stored area to
 * LocationHandler as the starting location.
 */
using UnityEngine;

public class SaveLoadLocation : MonoBehaviour {

	private LocationHandler locationHandler;

	public LocationArea[] locations;
	public int currentLocationIndex = 0;

	private void Start () {
		locationHandler = GetComponent<LocationHandler> ();
	}

	private LocationArea GetLocationAreaByIndex(int index) {
		int locationCountMax = locations.Length;
		// An index at or past the array length yields null instead of throwing.
		if (index >= locationCountMax) {
			return null;
		}

		return locations [index];
	}


	private void OnEnable() {
		Messenger<int>.AddListener ("LoadGame", OnLoadGame);
		Messenger<int>.AddListener ("SaveGame", OnSaveGame);
		Messenger.AddListener ("StartedNewGame", OnStartedNewGame);
		Messenger.AddListener ("TraveledToNextLocation", OnTraveledToNextLocation);
	}

	private void OnDisable() {
		Messenger<int>.RemoveListener ("LoadGame", OnLoadGame);
		Messenger<int>.RemoveListener ("SaveGame", OnSaveGame);
		Messenger.RemoveListener ("StartedNewGame", OnStartedNewGame);
		Messenger.RemoveListener ("TraveledToNextLocation", OnTraveledToNextLocation);
	}


	private void OnGeneratedNextLocationA(int i) {
	}

	/// <summary>
	/// Areas are matched by GameObject name, so two areas with the same name resolve to the first;
	/// no match resets the index to 0.
	/// </summary>
	private void OnTraveledToNextLocation() {

		for (int i = 0; i < locations.Length; i++) {

			if (locationHandler.GetCurrentLocation ().gameObject.name == locations [i].gameObject.name) {
			
				currentLocationIndex = i;
				return; 
			}

		}
		currentLocationIndex = 0;
	}
		

	private void OnStartedNewGame() {
		locationHandler.SetStartingLocation (locationHandler.startingLocation);
		currentLocationIndex = 0;
	}

	private void OnSaveGame(int scenario) {
		string savefield = "currentlocation_index";
		// Scenario 2 is stored under "scenario_2_currentlocation_index".
		string property = "scenario_" + scenario.ToString () + "_" + savefield;


		PlayerPrefs.SetInt (property, currentLocationIndex);
	

	}

	private void OnLoadGame(int scenario) {
		string savefield = "currentlocation_index";
		string property = "scenario_" + scenario.ToString () + "_" + savefield;

		bool hasprop = PlayerPrefs.HasKey (property);
		if (hasprop == true) {
			int loadpref = PlayerPrefs.GetInt (property);
			// A stored index beyond the array length passes null as the starting location while
			// still keeping that index.
			locationHandler.SetStartingLocation (GetLocationAreaByIndex(loadpref));
			currentLocationIndex = loadpref;
		} else {
			// Without a saved key the first array entry is used.
			int defaultPref = 0;
			locationHandler.SetStartingLocation (GetLocationAreaByIndex(defaultPref));
			currentLocationIndex = defaultPref;
		}

	}

}
