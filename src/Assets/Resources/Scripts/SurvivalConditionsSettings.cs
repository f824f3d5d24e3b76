/*
 * Keeps a three-level survival difficulty in PlayerPrefs (0 forgiving, 1 harsh, 2 worst possible),
 * cycles it on a button press and mirrors it in a UI label. Every read goes through
 * GetSurvivalConditionSetting, which maps a missing or out-of-range stored value to 1, so callers
 * only ever see 0, 1 or 2.
 */
using UnityEngine;
using UnityEngine.UI;

public class SurvivalConditionsSettings : MonoBehaviour {
	
	public Text survivalConditionsSettingsText;
	
	public void SetSurvivalConditionsNext () {
		// Cycles 0 to 1, 1 to 2 and 2 back to 0; the default branch is never reached, because the
		// getter returns only 0, 1 or 2.
		switch (GetSurvivalConditionSetting())
		{
		case 0:
			SetSurvivalConditions(1);
			break;
			
		case 1:
			SetSurvivalConditions(2);
			break;
			
		case 2:
			SetSurvivalConditions(0);
			break;
			
		default:
			SetSurvivalConditions(1);
			break;
		}
		UpdateUI();
	}
	
	void UpdateUI () {
		// A missing label is tolerated, so the setting can still be cycled without a UI.
		if (!survivalConditionsSettingsText)
		{
			return;
		}

		switch (GetSurvivalConditionSetting())
		{
		case 0:
			survivalConditionsSettingsText.text = "CONDITIONS ARE: FORGIVING (beginner)";
			break;
			
		case 1:
			survivalConditionsSettingsText.text = "CONDITIONS ARE: HARSH (intermediate)";
			break;
			
		case 2:
			survivalConditionsSettingsText.text = "CONDITIONS ARE: WORST POSSIBLE (expert)";
			break;
			
		default:
			survivalConditionsSettingsText.text = "CONDITIONS ARE: HARSH (default)";
			break;
		}
	}

	public string GetSurvivalConditionsText () {
		switch (GetSurvivalConditionSetting())
		{
		case 0:
			return "Forgiving";

		case 1:
			return "Harsh";

		case 2:
			return "Worst possible";
		default:
			return "Harsh";
		}
	}
	
	void SetSurvivalConditions (int value) {
		PlayerPrefs.SetInt("settings_survivalconditions",value);
	}
	
	public int GetSurvivalConditionSetting () {
		if (PlayerPrefs.HasKey("settings_survivalconditions")) {
			if (PlayerPrefs.GetInt("settings_survivalconditions") == 0) {
				return 0;
			}
			else if (PlayerPrefs.GetInt("settings_survivalconditions") == 1) {
				return 1;
			}
			else if (PlayerPrefs.GetInt("settings_survivalconditions") == 2) {
				return 2;
			}
		}
		return 1;
	}

	void Start () {
		UpdateUI();
	}

}
