/*
 * Keeps the wood-collecting component's good-area flag in step with the current location. On each
 * UpdatedCurrentLocation message it copies that location's hasWood value across, and it listens
 * only while enabled.
 */
using UnityEngine;

public class CheckIfGoodLocationToCollectWood : MonoBehaviour {

	public LocationHandler locationHandler;
	public GameObject woodBonus;
	public CompletedCollectingWood collectWood;
	
	void OnEnable() {
		Messenger.AddListener ("UpdatedCurrentLocation", OnUpdatedCurrentLocation);

	}

	void OnDisable() {
		Messenger.RemoveListener ("UpdatedCurrentLocation", OnUpdatedCurrentLocation);
		
	}
	
	void OnUpdatedCurrentLocation () {
		this.collectWood.SetIsGoodArea (this.locationHandler.currentLocation.hasWood);
	}

}
