/*
 * When a "StartedWalking" message arrives, empties the MultipleRemaining on this GameObject if it
 * holds at least one. When producePrefabOnTravel is set, it gains exactly one, however many were
 * removed.
 */
using UnityEngine;

public class RemoveRemainingOnTravel : MonoBehaviour {

    private MultipleRemaining remaining;

    public MultipleRemaining producePrefabOnTravel;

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
        if (remaining.HasOneOrMoreRemaining())
        {
            // Optional target; if it is left unset, the count is just cleared.
            if(producePrefabOnTravel != null)
            {
                producePrefabOnTravel.IncreaseRemainingCountByOne();
            }

            remaining.ReduceRemainingCountToZero();
        }
    }
}
