/*
 * Tracks how many game minutes of rain are left. Each "GameTimeMinutesPassed" message subtracts
 * the minutes that passed, and at about midnight, from day 2 on, a coin-flip roll may start new
 * rain.
 */
using UnityEngine;

public class RainModifier : MonoBehaviour {

    private MultipleRemaining rain;
    public MultipleRemaining daysSurvived;

	// Use this for initialization
	void Start () {
        rain = this.GetComponent<MultipleRemaining>();

    }
	
	private void OnEnable()
    {
        Messenger.AddListener("AboutMidNightBegins", OnAboutMidNightBegins);
        Messenger<int>.AddListener("GameTimeMinutesPassed", OnGameTimeMinutesPassed);
    }

    private void OnDisable()
    {
        Messenger.RemoveListener("AboutMidNightBegins", OnAboutMidNightBegins);
        Messenger<int>.RemoveListener("GameTimeMinutesPassed", OnGameTimeMinutesPassed);
    }

    private void OnGameTimeMinutesPassed(int minutes)
    {
        rain.ReduceRemainingCountBy(minutes);
    }

    private void OnAboutMidNightBegins()
    {
        if(daysSurvived.GetRemainingCount() < 2)
        {
            return;
        }

        int rainProbability = Random.Range(0, 100);

        if(rainProbability < 50)
        {
            // Integer Random.Range(0, 100) gives 0 to 99, so below 50 is a 50% chance;
            // Random.Range(0, 600) gives 0 to 599, so rain lasts 30 to 629 minutes.
            rain.SetRemainingCountTo(30 + Random.Range(0, 600));
        }
    }
}
