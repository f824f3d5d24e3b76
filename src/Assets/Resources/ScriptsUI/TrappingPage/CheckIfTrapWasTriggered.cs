/*
 * Registers handlers for TrapWasTriggered and StartedWalking while enabled and removes them on
 * disable, so each enable adds one handler per message and each disable removes it again.
 */
using UnityEngine;

public class CheckIfTrapWasTriggered : MonoBehaviour {

	public Transform trapsInUseContainer;
	public GameObject caughtSomethingContainer;
	public GameObject trapContainer; 
	public GameObject actionNotificationTrapCaughtSomething;
	
 	void OnEnable () {
		Messenger.AddListener("TrapWasTriggered", OnTrapWasTriggered);
		Messenger.AddListener("StartedWalking", OnStartedWalking);
	}
	
	void OnDisable () {
		Messenger.RemoveListener("TrapWasTriggered", OnTrapWasTriggered);
		Messenger.RemoveListener("StartedWalking", OnStartedWalking);
	}
	
	void OnTrapWasTriggered () {
		
	}
	
	void OnStartedWalking () {
		
	}
	
	void Start () {
		
	}
	
}
