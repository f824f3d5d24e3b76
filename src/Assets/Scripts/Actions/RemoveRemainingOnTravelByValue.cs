/*
 * Subtracts removeBy from the MultipleRemaining on this GameObject on each "StartedWalking"
 * message, without first checking whether the count is already empty.
 */
using UnityEngine;

public class RemoveRemainingOnTravelByValue : MonoBehaviour
{

    private MultipleRemaining remaining;

    public int removeBy;

    // Use this for initialization
    void Start()
    {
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
        remaining.ReduceRemainingCountBy(removeBy);
    }
}
