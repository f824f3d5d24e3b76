/*
 * Toggles a PlayerPrefs on/off flag that selects a 60 or 30 frames-per-second target, and
 * reapplies both the label and Application.targetFrameRate at Start and after each toggle.
 */
using UnityEngine;
using UnityEngine.UI;

public class ToggleFPSsettings : MonoBehaviour {
	
	public Text settingText;
	
	public string settingName = "settings_fps_use_default";
	public string settingEnabledText = "60 FPS (default)";
	public string settingDisabledText = "30 FPS (saves device battery, maybe)";
	
	public void ToggleSetting () {
		if (HasSettingTurnedOn())
			SetSettings(0);
		else
			SetSettings(1);
		
		UpdateUI();
		UpdateFrameRate();
	}
	
	void UpdateFrameRate () {
		if (HasSettingTurnedOn()) {
			Application.targetFrameRate = 60;
		}
		else {
			Application.targetFrameRate = 30;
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
	/// A missing key counts as on, so a fresh install runs at 60; only a stored 0 means off, and
	/// any other stored value reads as on.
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
		UpdateFrameRate();
	}

}
