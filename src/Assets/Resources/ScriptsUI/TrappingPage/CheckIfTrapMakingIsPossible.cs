/*
 * Shows or hides the trap action on each location change, following the current location's
 * hasAnimalsToTrap flag; before the first such message its state is left as it is.
 */
using UnityEngine;

public class CheckIfTrapMakingIsPossible : MonoBehaviour {
	
	public LocationHandler locationHandler;
	public GameObject trapAction;
	
	void OnEnable () {
		Messenger.AddListener("UpdatedCurrentLocation", OnUpdatedCurrentLocation);
	}
	
	void OnDisable () {
		Messenger.RemoveListener("UpdatedCurrentLocation", OnUpdatedCurrentLocation);
	}
	
	void OnUpdatedCurrentLocation () {
		trapAction.SetActive(locationHandler.currentLocation.hasAnimalsToTrap);
	}
	
}
