/*
 * Broadcasts StartedWalking on request, unless the carrying capacity reports too much carried.
 */
using UnityEngine;

public class WalkHandler : MonoBehaviour
{
    public CalculateCarryingCapacity carryingCapacity;

    public void StartWalking()
    {
        if (carryingCapacity.GetIsCarryingTooMuch())
        {
            return;
        }

        Messenger.Broadcast("StartedWalking");
    }
}
