/*
 * Shows a MultipleRemaining count, read as minutes, as a bar and an hours label. Each frame the
 * bar's displayed value steps one unit toward the real count, so bar changes animate, while the
 * label is worked out directly from the count.
 */
using UnityEngine;
using UnityEngine.UI;

public class DisplayRemainingHours : MonoBehaviour {

    private MultipleRemaining value;

    public RectTransform barRectCurrentValue;
    public Text currentValueText;

    private int displayValue;
    public float multiplier = 2f;
    private int height = 50;

    void Start()
    {
        value = this.GetComponent<MultipleRemaining>();

    }

    // Update is called once per frame
    void Update () {

		// displayValue moves by at most one per frame, so a jump from 0 to 120 takes 120 frames to
		// reach the bar.
		if(value.GetRemainingCount() > displayValue)
        {
            displayValue = displayValue + 1;
        }

        if(value.GetRemainingCount() < displayValue)
        {
            displayValue = displayValue - 1;
        }

        int hoursRemaining = 0;

        if (value.GetRemainingCount() <= 0)
        {
            currentValueText.text = string.Empty;
        }
        else if (value.GetRemainingCount() < 60)
        {
            currentValueText.text = "HOUR OR SO";
        }
        else
        {
            float val = value.GetRemainingCount();
            float minutesInHour = 60f;
            float result = val / minutesInHour;
            // Rounds up: 61 minutes gives 61/60 ≈ 1.02 and shows "2 HOURS", while exactly 60 gives
            // 1 and shows "1 HOUR".
            hoursRemaining = Mathf.CeilToInt(result);

            if (hoursRemaining == 1)
            {
                currentValueText.text = "1 HOUR";
            }
            else
            {
                currentValueText.text = hoursRemaining.ToString() + " HOURS";
            }
        }

        // The width is displayValue times multiplier, so a value of 100 at the default 2 gives
        // 200, and the height stays 50.
        barRectCurrentValue.sizeDelta = new Vector2(displayValue * multiplier, height);
    }
}
