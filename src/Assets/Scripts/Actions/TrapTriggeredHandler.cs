/*
 * Shows showGO when a "TrapWasTriggered" message arrives and hides it again on "StartedWalking",
 * so the trap notice stays up only until the next walk.
 */
using UnityEngine;

public class TrapTriggeredHandler : MonoBehaviour {

    public GameObject showGO;

    private void OnEnable()
    {
        Messenger.AddListener("TrapWasTriggered", OnTrapWasTriggered);
        Messenger.AddListener("StartedWalking", OnStartedWalking);
    }

    private void OnDisable()
    {
        Messenger.RemoveListener("TrapWasTriggered", OnTrapWasTriggered);
        Messenger.RemoveListener("StartedWalking", OnStartedWalking);
    }

    void OnTrapWasTriggered()
    {
        showGO.SetActive(true);
    }

    void OnStartedWalking()
    {
        showGO.SetActive(false);
    }
}
