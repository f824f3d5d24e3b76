/*
 * Starts the two rest actions through the tagged GenericActionHandler. Resting until morning
 * broadcasts "RestedAtCar" then "StartedResting" and lasts as many minutes as remain in the day. A
 * plain rest broadcasts only "StartedResting" and lasts 180 minutes.
 */
using UnityEngine;

public class RestHandler : MonoBehaviour
{
    GenericActionHandler actionHandler;
    public MultipleRemaining DayMinutesRemaining;


    // Use this for initialization
    void Start()
    {
        actionHandler = GameObject.FindWithTag("GenericActionHandler").GetComponent<GenericActionHandler>();
    }

    public void RestUntilMorning()
    {
        Messenger.Broadcast("RestedAtCar");
        Messenger.Broadcast("StartedResting");

        int restDurationMinutes = DayMinutesRemaining.GetRemainingCount();

        actionHandler.ShowActionUI("RESTING", "I rested relatively comfortably.", restDurationMinutes, null);
    }

    public void StartResting()
    {
        Messenger.Broadcast("StartedResting");

        actionHandler.ShowActionUI("RESTING", "Recovered stamina and some energy.", 180, null);
    }
}
