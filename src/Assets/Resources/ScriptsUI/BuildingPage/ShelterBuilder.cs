/*
 * Shows a build button, a blueprint or a completed marker for one campsite component based on gear
 * and component counts, and on Build adds the component, with a chance of failure that depends on
 * rain. ResetBuildComponents recomputes all three objects from scratch whenever crafting,
 * location, campsite-page or building messages arrive. Build ends by broadcasting
 * StartedBuildingShelterComponent, so every enabled builder, this one included, refreshes. The
 * timed feedback goes through a GenericActionHandler that Start finds by tag.
 */
using UnityEngine;

public class ShelterBuilder : MonoBehaviour {
	
	public MultipleRemaining requiresGear;
	public MultipleRemaining consumesGear;
	
	public MultipleRemaining requiredCampsiteComponent;
	public MultipleRemaining campsiteComponentToBuild;
	public MultipleRemaining disableBuildButtonIfAlreadyHas;
	
	public int increaseRemainingBy = 1;
	
	public GameObject buildButtonGO;
	public GameObject buildComponentBlueprintGO;
	public GameObject buildComponentCompletedGO;
	
 	public bool showBuildComponentBlueprint = true;
	
	public MultipleRemaining rainAffects;
	
	private GenericActionHandler genericActionHandler;
	public string buildingText = "BUILDING";
	public int buildingTime = 30;
	
	public bool isModerateWork = true;
	private AudioSource audiosource;
	
	void Start () {								
		ResetBuildComponents();
		audiosource = GetComponent<AudioSource>();
		// FindWithTag must find a tagged object here, because Build uses genericActionHandler with
		// no null check.
		genericActionHandler = GameObject.FindWithTag("GenericActionHandler").GetComponent<GenericActionHandler>();
		
		if (consumesGear != null && requiresGear == null){
		}
	}
	
	void ResetBuildComponents () {
		// Once the component is built, only the completed marker shows and every check in the else
		// branch is skipped.
		if (campsiteComponentToBuild.HasOneOrMoreRemaining()) {							
			buildButtonGO.SetActive(false);
			buildComponentBlueprintGO.SetActive(false);
			buildComponentCompletedGO.SetActive(true);
		}
		else {	
			// Starts with all three objects visible; each optional check after this can only hide
			// objects, so the checks add up. For example, with the consumed gear and the required
			// component both at zero, all three objects end up hidden.
			buildButtonGO.SetActive(true);
			buildComponentBlueprintGO.SetActive(true);
			buildComponentCompletedGO.SetActive(false);	
			
			if (requiresGear != null) {
				if (requiresGear.HasNothingRemaining()) {
					buildButtonGO.SetActive(false);	
				}
			}
			
			if (consumesGear != null) {
				if (consumesGear.HasNothingRemaining()) {
					buildComponentBlueprintGO.SetActive(false);	
					buildButtonGO.SetActive(false);	
				}
			}
			
			if (requiredCampsiteComponent != null) {
				if (requiredCampsiteComponent.HasNothingRemaining()) {
					buildButtonGO.SetActive(false);	
					buildComponentBlueprintGO.SetActive(false);	
					buildComponentCompletedGO.SetActive(false);	
				}
			}
			
			// This runs after the gear checks, so it hides the blueprint even when building is
			// otherwise possible.
			if (!showBuildComponentBlueprint) {
				buildComponentBlueprintGO.SetActive(false);		
			}
			
			if (disableBuildButtonIfAlreadyHas != null) {
				if (disableBuildButtonIfAlreadyHas.HasOneOrMoreRemaining()) {
					buildComponentBlueprintGO.SetActive(false);		
					buildButtonGO.SetActive(false);		
				}		
			}
		}
	}
	
	void OnEnable () {
		Messenger.AddListener("CraftingCompleted", OnCraftingCompleted);
		Messenger.AddListener("UpdatedCurrentLocation", OnUpdatedCurrentLocation);
		Messenger.AddListener("StartedBuildingShelterComponent", OnStartedBuildingShelterComponent);
		Messenger.AddListener("EnteredCampsitePage", OnEnteredCampsitePage);
	}
	
	void OnDisable () {
		Messenger.RemoveListener("CraftingCompleted", OnCraftingCompleted);
		Messenger.RemoveListener("UpdatedCurrentLocation", OnUpdatedCurrentLocation);
		Messenger.RemoveListener("StartedBuildingShelterComponent", OnStartedBuildingShelterComponent);
		Messenger.RemoveListener("EnteredCampsitePage", OnEnteredCampsitePage);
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
	
	public void Build () {
		audiosource.Play();
		
		// Without a rain counter, the build always succeeds. With one, a count above 15 succeeds
		// when Random.Range(0,100) <= 40, which is 41 of 100 values; otherwise the test is <= 80,
		// which is 81 of 100.
		if (rainAffects == null){
			campsiteComponentToBuild.IncreaseRemainingCount(increaseRemainingBy);
			genericActionHandler.ShowActionUI(buildingText, "Completed", buildingTime, null);
		}			
		else if (rainAffects.GetRemainingCount() > 15) {
			if (Random.Range(0,100)<= 40)
			{
				genericActionHandler.ShowActionUI(buildingText, "Completed", buildingTime, null);
				campsiteComponentToBuild.IncreaseRemainingCount(increaseRemainingBy);
			}
			else {
				genericActionHandler.ShowActionUI(buildingText, "Failed. It's raining too much...", buildingTime, null);
			}
		}	
		else {
			if (Random.Range(0,100)<= 80)
			{
				genericActionHandler.ShowActionUI(buildingText, "Completed", buildingTime, null);
				campsiteComponentToBuild.IncreaseRemainingCount(increaseRemainingBy);
			}
			else {
				genericActionHandler.ShowActionUI(buildingText, "This is not working, I gotta try again...", buildingTime, null);				
			}
		}
		
		// Consumed gear is spent whether the attempt succeeded or failed.
		if (consumesGear != null) {
			consumesGear.ReduceRemainingCountByOne();
		}
		ResetBuildComponents();
		Messenger.Broadcast("StartedBuildingShelterComponent");
		// DidModerateWork is broadcast after the building message, and only when isModerateWork is
		// set.
		if (isModerateWork)
		{
			Messenger.Broadcast("DidModerateWork");			
		}
	}
}
