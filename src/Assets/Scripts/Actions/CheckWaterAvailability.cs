/*
 * Every frame, colours a text by whether the linked CollectWater source reports that it can be
 * crafted, using the available or not-available colour.
 */
using UnityEngine;
using UnityEngine.UI;

public class CheckWaterAvailability : MonoBehaviour {

    public Text displaytext;

    public CollectWater waterSource;

    public Color waterAvailableColor;
    public Color waterNotAvailableColor;

    // Update is called once per frame
    void Update () {

	    if(waterSource.GetCanBeCrafted())
        {
            displaytext.color = waterAvailableColor;
        }
        else
        {
            displaytext.color = waterNotAvailableColor;
        }
	}
}
