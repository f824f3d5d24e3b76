/*
 * Toggles one object between a before and an after state for travel. Start applies the before
 * state, any "StartedWalking" broadcast applies the after state, and a loaded miles value picks
 * the state by comparing it with travelMilesMustBeAtLeast.
 */
using UnityEngine;

public class ShowOnTravel : MonoBehaviour {

	public GameObject go = null;

	public bool showBeforeTraveling = false;
	public bool showAfterTraveling = false;
	public int travelMilesMustBeAtLeast = 1;

	private void OnEnable() {
		Messenger.AddListener ("StartedWalking", OnStartedWalking);

		Messenger<int>.AddListener ("LoadedMilesTraveled", OnLoadedMilesTraveled);
	}

	private void OnDisable() {
		Messenger.RemoveListener ("StartedWalking", OnStartedWalking);

		Messenger<int>.RemoveListener ("LoadedMilesTraveled", OnLoadedMilesTraveled);
	}

	private void Start() {

		go.SetActive (showBeforeTraveling);
	}

	private void OnStartedWalking() {
		
		go.SetActive (showAfterTraveling);
	}

	private void OnLoadedMilesTraveled(int miles) {
		// With the default threshold of 1, a loaded value of 0 miles keeps the before state.
		if (miles >= travelMilesMustBeAtLeast) {
			go.SetActive (showAfterTraveling);
		} else {
			go.SetActive (showBeforeTraveling);
		}
	}

}
