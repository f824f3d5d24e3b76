/*
 * Broadcasts CollectTrap to all listeners, then shows a timed action with duration argument 60, a
 * fixed result message and the collect sound.
 */
using UnityEngine;

public class CollectTraps : MonoBehaviour {
	
	public GenericActionHandler genericActionHandler;
	public AudioClip collectTrapsAudio;
	
	public void CollectAllPlacedTraps () {
		Messenger.Broadcast("CollectTrap");
		genericActionHandler.ShowActionUI("Dismantling traps...", "Dismantled all placed traps and took all the resources I could. Did not get any bait.", 60, collectTrapsAudio);
	}
}
