/*
 * Adds fuel to a campsite component by spending one unit of a consumed gear item when Improve is
 * called, plays a sound, and broadcasts StartedBuildingShelterComponent so other builders refresh.
 * It reruns ResetBuildComponents on each of five messages, and that method only queries the two
 * counters.
 */
using UnityEngine;

public class CampfireBuilder : MonoBehaviour {
	
	public MultipleRemaining consumesGear;
	public MultipleRemaining campsiteComponentToImprove;

	/// <summary>
	/// Units added to the campsite component per Improve; with the default, one consumed item adds
	/// 20.
	/// </summary>
	public int fuelValue = 20;

	private AudioSource audiosource;
	
	void Start () {								
		ResetBuildComponents();
		audiosource = GetComponent<AudioSource>();

		if (consumesGear == null){
		}
	}
	
	void ResetBuildComponents () {
		if (consumesGear.HasOneOrMoreRemaining() && campsiteComponentToImprove.HasOneOrMoreRemaining()) {							
		}

	}
	
	void OnEnable () {
		Messenger.AddListener("CraftingCompleted", OnCraftingCompleted);
		Messenger.AddListener("UpdatedCurrentLocation", OnUpdatedCurrentLocation);
		Messenger.AddListener("StartedBuildingShelterComponent", OnStartedBuildingShelterComponent);
		Messenger.AddListener("EnteredCampsitePage", OnEnteredCampsitePage);
		Messenger.AddListener("GenericProgressBarCompleted", OnGenericProgressBarCompleted);
	}
	
	void OnDisable () {
		Messenger.RemoveListener("CraftingCompleted", OnCraftingCompleted);
		Messenger.RemoveListener("UpdatedCurrentLocation", OnUpdatedCurrentLocation);
		Messenger.RemoveListener("StartedBuildingShelterComponent", OnStartedBuildingShelterComponent);
		Messenger.RemoveListener("EnteredCampsitePage", OnEnteredCampsitePage);
		Messenger.RemoveListener("GenericProgressBarCompleted", OnGenericProgressBarCompleted);
	}
	
	void OnEnteredCampsitePage(){
		ResetBuildComponents();
	}
	
	void OnCraftingCompleted(){
		ResetBuildComponents();
	}
	
	void OnStartedBuildingShelterComponent(){
		ResetBuildComponents();
	}
	
	void OnUpdatedCurrentLocation () {
		ResetBuildComponents();
	}
	
	void OnGenericProgressBarCompleted () {
		ResetBuildComponents();
	}
	
	/// <summary>
	/// Adds fuelValue before removing one consumed item; no count check happens here, so callers
	/// decide when Improve may run.
	/// </summary>
	public void Improve () {
		audiosource.Play();
		campsiteComponentToImprove.IncreaseRemainingCount(fuelValue);
		consumesGear.ReduceRemainingCountByOne();
		ResetBuildComponents();
		// While enabled, this instance also receives its own broadcast and runs
		// ResetBuildComponents once more.
		Messenger.Broadcast("StartedBuildingShelterComponent");
	}
}
