/*
 * Drives a stamina-like MultipleRemaining on this GameObject from three messages. Resting at the
 * car sets it to its maximum, starting a rest adds a fixed amount plus a bonus when the player is
 * off the ground, and each passing hour takes one away.
 */
using UnityEngine;

public class ModifyStamina : MonoBehaviour {

    private MultipleRemaining remaining;

    public MultipleRemaining offGround;

    public int restIncreasesAlways = 20;
    public int restingOffGroundBonusMax = 20;
    
    private void OnEnable()
    {
        Messenger.AddListener("RestedAtCar", OnRestedAtCar);
        Messenger.AddListener("StartedResting", OnStartedResting);
        Messenger.AddListener("HourPassed", OnHourPassed);
    }

    private void OnDisable()
    {
        Messenger.RemoveListener("RestedAtCar", OnRestedAtCar);
        Messenger.RemoveListener("StartedResting", OnStartedResting);
        Messenger.RemoveListener("HourPassed", OnHourPassed);
    }

    private void OnRestedAtCar()
    {
        // RestHandler sends "RestedAtCar" before "StartedResting", so in a rest until morning the
        // rest gain is applied after this fill.
        remaining.SetRemainingCountTo(remaining.GetRemainingMax());
    }

    private void OnStartedResting()
    {
        

        int totalAmount = 0;

        if (offGround.HasOneOrMoreRemaining())
        {
            // Integer Random.Range excludes its upper bound, so the +1 gives a bonus of 1 to 20 at
            // the default max, and the total rest gain is then 21 to 40.
            totalAmount += Random.Range(1, restingOffGroundBonusMax + 1);
        }


        int amount = restIncreasesAlways + totalAmount;

        remaining.IncreaseRemainingCount(amount);
    }

    private void OnHourPassed()
    {
        remaining.ReduceRemainingCountByOne();
    }

    // Use this for initialization
    void Start () {

        remaining = this.GetComponent<MultipleRemaining>();
    }
}
