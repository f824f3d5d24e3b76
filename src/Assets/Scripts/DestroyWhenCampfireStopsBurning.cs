/*
 * When a CampfireStoppedBurning message arrives, empties the sibling counter and then reparents
 * the object under objectPool.
 */
using UnityEngine;

public class DestroyWhenCampfireStopsBurning : MonoBehaviour {

	private MultipleRemaining remaining;
	public Transform firecraftParent;
	public Transform objectPool;

	void Start() {
		this.remaining = this.gameObject.GetComponent<MultipleRemaining> ();
	}
	
	void OnEnable() {
		Messenger.AddListener("CampfireStoppedBurning", OnCampfireStoppedBurning);
	}
	
	void OnDisable() {
		Messenger.RemoveListener("CampfireStoppedBurning", OnCampfireStoppedBurning);
	}

	void OnCampfireStoppedBurning () {
		// Zeroing first runs the counter's own reparenting, which the next line then overrides
		// with objectPool.
		this.remaining.ReduceRemainingCountToZero ();
		this.gameObject.transform.parent = this.objectPool;
	}
}
