/*
 * Shows a timed action panel with a title, a duration, a result text and a sound for cooking,
 * spoiled food or water, and fishing outcomes, and announces the action's length in minutes. Each
 * Messenger handler calls ShowActionUI with its own fixed texts, duration and clip.
 * LocationHandler also calls ShowActionUI for travel. The panel starts in progress-bar view and
 * switches to result view when GenericProgressBarCompleted arrives; a zero-minute action goes
 * straight to the result view.
 */
using UnityEngine;
using UnityEngine.UI;
using setting;
using System;

public class GenericActionHandler : MonoBehaviour
{
    AudioSource audiosource;

    public Image backgroundImage;
    public MultipleRemaining energy;
    public MultipleRemaining stamina;
    public GameObject showExhaustedModifier;
    public GameObject showStaminaExhaustedModifier;

    public GameObject genericActionContainer;

    [Header("[Action UI]")]
    public Text actionTitle;
    public Text actionTime;
    public Text actionResultText;
    public GameObject ActionResultContainer;
    public GameObject progressbarContainer;

    public AudioClip cookingClip;
    public AudioClip foodPoisoningClip;
    public AudioClip fishingFailsClip;
    public AudioClip fishingSucceedsClip;
    // Use this for initialization
    void Start ()
    {
        // Fetched once here and used by showProgressBarContainer for every action with a clip, so
        // this object needs an AudioSource.
        audiosource = gameObject.GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update ()
    {

    }

    private void OnEnable()
    {
        Messenger.AddListener("GenericProgressBarCompleted", OnGenericProgressBarCompleted);
        Messenger.AddListener("AteSpoiledFood", OnAteSpoiledFood);
        Messenger.AddListener("DrinkingSpoiledWater", OnDrinkingSpoiledWater);
        Messenger.AddListener("FishingFails", OnFishingFails);
        Messenger.AddListener("FishingRodBreaks", OnFishingRodBreaks);
        Messenger.AddListener("FishingSucceeds", OnFishingSucceeds);

        Messenger.AddListener("CookSomething", OnCookSomething);
    }

    private void OnDisable()
    {
        Messenger.RemoveListener("GenericProgressBarCompleted", OnGenericProgressBarCompleted);
        Messenger.RemoveListener("AteSpoiledFood", OnAteSpoiledFood);
        Messenger.RemoveListener("DrinkingSpoiledWater", OnDrinkingSpoiledWater);
        Messenger.RemoveListener("FishingFails", OnFishingFails);
        Messenger.RemoveListener("FishingRodBreaks", OnFishingRodBreaks);
        Messenger.RemoveListener("FishingSucceeds", OnFishingSucceeds);      
        Messenger.RemoveListener("CookSomething", OnCookSomething);
    }

	/// <summary>
	/// Switches from progress view to result view by hiding the title, the bar and both exhausted
	/// markers and showing the result container.
	/// </summary>
	void OnGenericProgressBarCompleted()
	{
		actionTitle.gameObject.SetActive(false);
		ActionResultContainer.SetActive(true);
        progressbarContainer.SetActive(false);
        showExhaustedModifier.SetActive(false);
        showStaminaExhaustedModifier.SetActive(false);
	}

    private void OnCookSomething()
    {
        ShowActionUI("COOKING...", "Should be fine now", 15, cookingClip);
    }

    private void OnAteSpoiledFood()
    {
        ShowActionUI("FOOD POISONING, FEELING WEAK...", "Lost ENERGY", 30, foodPoisoningClip);
    }

    private void OnDrinkingSpoiledWater()
    {
        ShowActionUI("STOMACH PAINS", "Drinking unsafe water made you dehydrate badly", 30, foodPoisoningClip);
    }



    private void OnFishingFails()
    {
        ShowActionUI("FISHING", "Got nothing... and lost a bait", 30, fishingFailsClip);
    }

    private void OnFishingRodBreaks()
    {
        ShowActionUI("FISHING", "Come on... Fishing rod broke!", 30, fishingFailsClip);
    }

    private void OnFishingSucceeds()
    {
        ShowActionUI("FISHING", "Caught a fish!", 30, fishingSucceedsClip);
    }

    public void ShowActionUI(string title, string resulttext, int minutes, AudioClip audioclip)
    {
        // A null clip plays no sound; everything else runs the same way.
        showProgressBarContainer(title, resulttext, minutes, audioclip);
    }


    // show the appropriate parts of UI
    void showProgressBarContainer(string title, string resulttext, int minutes, AudioClip audioclip)
    {
        if (audioclip != null)
        {
            audiosource.clip = audioclip;
            audiosource.Play();
        }
        // Both markers are cleared first so one left on by an earlier action doesn't stay visible.
        showExhaustedModifier.SetActive(false);
        showStaminaExhaustedModifier.SetActive(false);
        // The duration doubles when energy is empty, or else when stamina is empty; when both are
        // empty it still doubles only once and shows only the energy marker. E.g. a 30-minute
        // fishing attempt with no energy becomes 60 minutes.
        if (energy.HasNothingRemaining())
        {
            showExhaustedModifier.SetActive(true);
            minutes *= 2;
        }
        else if (stamina.HasNothingRemaining())
        {
            showStaminaExhaustedModifier.SetActive(true);
            minutes *= 2;
        }
        genericActionContainer.SetActive(true);
        actionTitle.gameObject.SetActive(true);
        actionTitle.text = title;
        // The text uses the possibly doubled value. 60 shows "1 hour"; 120 or more shows whole
        // hours by integer division, so 150 shows "2 hours"; anything else, including 90, shows
        // minutes.
        if (minutes == 60)
        {
            actionTime.text = "1 hour";
        }
        else if (minutes >= 120)
        {
            actionTime.text = (minutes/60) + " hours";
        }
        else
        {
            actionTime.text = minutes.ToString() + " minutes";
        }
        
        actionResultText.text = resulttext;
        // Zero minutes shows the result at once, in the same view OnGenericProgressBarCompleted
        // would set, without a progress bar.
        if (minutes == 0)
        {
            actionTitle.gameObject.SetActive(false);
            ActionResultContainer.SetActive(true);
            progressbarContainer.SetActive(false);
            showExhaustedModifier.SetActive(false);
        }
        else
        {
            ActionResultContainer.SetActive(false);
            progressbarContainer.SetActive(true);
        }

        // Sent with the final, possibly doubled, minutes in both branches, including zero.
        Messenger<int>.Broadcast("DoingGenericAction", minutes);
	}
}
