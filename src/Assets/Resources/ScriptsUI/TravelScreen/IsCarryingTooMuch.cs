/*
 * Each time the object is enabled, refreshes the carrying calculation and then shows either the
 * travel actions or the not-available container.
 */
using UnityEngine;

public class IsCarryingTooMuch : MonoBehaviour {
	
	public CalculateCarryingCapacity carryingCapacity;
	
	public GameObject actionContainer;
	public GameObject notAvailableContainer;
	
	void OnEnable () {
		
		carryingCapacity.OpenTravelScreen();
		
		if (carryingCapacity.GetIsCarryingTooMuch()) {
			
			actionContainer.SetActive(false);
			notAvailableContainer.SetActive(true);
		}
		else 
		{
			actionContainer.SetActive(true);
			notAvailableContainer.SetActive(false);
		}
		
	}
}
