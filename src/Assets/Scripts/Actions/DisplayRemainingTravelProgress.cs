/*
 * Shows a "DAY n / m MILES FROM SAFETY" label built from two MultipleRemaining counts. The text is
 * rebuilt in Start, on every frame, and on the "UpdatedCurrentLocation" and "SurvivedAnotherDay"
 * messages, so the label follows the counts even when no message arrives.
 */
using UnityEngine;
using UnityEngine.UI;

public class DisplayRemainingTravelProgress : MonoBehaviour {

    public Text currentValueText;

    public MultipleRemaining milesFromSafety;
    public MultipleRemaining daysSurvived;

    void Start()
    {
        UpdateTexts();
    }

    private void OnEnable()
    {
        Messenger.AddListener("UpdatedCurrentLocation", OnUpdatedCurrentLocation);
        Messenger.AddListener("SurvivedAnotherDay", OnSurvivedAnotherDay);
    }

    private void OnDisable()
    {
        Messenger.RemoveListener("UpdatedCurrentLocation", OnUpdatedCurrentLocation);
        Messenger.RemoveListener("SurvivedAnotherDay", OnSurvivedAnotherDay);
    }
    
    private void OnUpdatedCurrentLocation()
    {
        UpdateTexts();
    }
    
    private void OnSurvivedAnotherDay()
    {
        UpdateTexts();
    }

    // Update is called once per frame
    void Update () {

        UpdateTexts();
	}

    private void UpdateTexts()
    {
        int milesAway = milesFromSafety.GetRemainingCount();
        currentValueText.text = "DAY " + daysSurvived.GetRemainingCount() + " / " + milesAway.ToString() + " MILES FROM SAFETY";
    }
}
