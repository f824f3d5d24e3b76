/*
 * Adds one to the MultipleRemaining on this GameObject each time a "StartedWalking" message
 * arrives, so it counts walks; Start finds the component.
 */
using UnityEngine;

public class IncreaseOnTravel : MonoBehaviour {

    private MultipleRemaining remaining;
    
    // Use this for initialization
    void Start () {
        remaining = this.gameObject.GetComponent<MultipleRemaining>();
    }

    private void OnEnable()
    {
        Messenger.AddListener("StartedWalking", OnStartedWalking);
    }

    private void OnDisable()
    {
        Messenger.RemoveListener("StartedWalking", OnStartedWalking);
    }

    private void OnStartedWalking()
    {
        remaining.IncreaseRemainingCountByOne();
    }
}
