/*
 * Keeps a chosen number of hours, starting at 1 and clamped to hoursMin through hoursMax, and
 * writes it to the Text on this object.
 */
using UnityEngine;
using UnityEngine.UI;


public class HoursToSpend : MonoBehaviour {

    public int hoursToSpend;
    Text hourstext;
    public int hoursMin = 1;
    public int hoursMax = 12;
	void Start ()
    {
        hourstext = gameObject.GetComponent<Text>();
	    hoursToSpend = 1;
        updateHoursText();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void updateHoursText()
    {
        // The singular wording is used only for exactly 1 hour.
        if (hoursToSpend == 1)
        {
            hourstext.text = "Spend 1 hour";
        }
        else
        {
            hourstext.text = "Spend " + hoursToSpend.ToString() + " hours";
        }
    }

    public void increaseHoursToSpend(int value)
    {
        hoursToSpend = hoursToSpend + value;
        // E.g. 11 plus 3 is clamped to the maximum of 12; decreasing clamps to hoursMin the same
        // way.
        if (hoursToSpend > hoursMax)
        {
            hoursToSpend = hoursMax;
        }
    updateHoursText();
    }
    public void decreaseHoursToSpend(int value)
    {
        hoursToSpend = hoursToSpend  - value;
        if (hoursToSpend < hoursMin)
        {
            hoursToSpend = hoursMin;
        }
        updateHoursText();
    }
}
