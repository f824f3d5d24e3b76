/*
 * Forwards each TrapParentUpdated message to the PlayMaker state machine on this object as an
 * event of the same name.
 */
using UnityEngine;

public class ListenToEvent : MonoBehaviour {

	public PlayMakerFSM fsm;

	// Use this for initialization
	void Start () {
		this.fsm = this.GetComponent<PlayMakerFSM> ();
	}
	
	void OnEnable() {
		Messenger.AddListener("TrapParentUpdated", OnTrapParentUpdated);
	}
	
	void OnDisable() {
		Messenger.RemoveListener("TrapParentUpdated", OnTrapParentUpdated);
	}

	void OnTrapParentUpdated() {
		this.fsm.SendEvent ("TrapParentUpdated");
	}

}
