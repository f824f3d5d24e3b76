/*
 * Toggles a PlayerPrefs on/off flag that sets the global AudioListener volume to 1 or 0, and
 * reapplies both the volume and the label at Start and after each toggle.
 */
using UnityEngine;
using UnityEngine.UI;

public class ToggleSoundSettings : MonoBehaviour {
	
	public Text settingText;
	
	public string settingName = "settings_sound_use_default";
	public string settingEnabledText = "ON (most recommende)";
	public string settingDisabledText = "OFF";
	
	public void ToggleSetting () {
		if (HasSettingTurnedOn())
			SetSettings(0);
		else
			SetSettings(1);
		
		UpdateUI();
		UpdateMasterVolume();
	}
	
	void UpdateMasterVolume() {
		if (HasSettingTurnedOn()) {
			AudioListener.volume = 1;
		}
		else {
			AudioListener.volume = 0;
		}
	}
	
	void UpdateUI () {
		if (settingText == null)
			return;
			
		if (HasSettingTurnedOn()) {
			settingText.text = settingEnabledText;
		}
		else {
			settingText.text = settingDisabledText;
		}
	}
	
	void SetSettings (int value) {
		PlayerPrefs.SetInt(settingName, value);
	}
	
	/// <summary>
	/// A missing key counts as on, so sound starts enabled; only a stored 0 mutes, for example
	/// after the first toggle from a fresh state writes 0.
	/// </summary>
	public bool HasSettingTurnedOn () {
		if (PlayerPrefs.HasKey(settingName)) {
			if (PlayerPrefs.GetInt(settingName) == 0)
				return false;
		}
		return true;
	}
	
	void Start () {
		UpdateUI();
		UpdateMasterVolume();
	}

}
