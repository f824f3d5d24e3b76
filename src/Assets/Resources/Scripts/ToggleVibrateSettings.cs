/*
 * Vibrates the handheld device on each TrapWasTriggered message, but only while the vibrate
 * setting stored in PlayerPrefs is on; a button toggles that setting and refreshes its label.
 */
using UnityEngine;
using UnityEngine.UI;

public class ToggleVibrateSettings : MonoBehaviour {
	
	public Text vibrateSettingsText;
	
	public void DoVibrate () {
		if (HasVibrateSettingTurnedOn())
		{
			Handheld.Vibrate();
		}
	}
	
	
	/// <summary>
	/// The subscription follows the enable state, so a disabled component does not vibrate on trap
	/// messages.
	/// </summary>
	void OnEnable () {
		Messenger.AddListener("TrapWasTriggered", OnTrapWasTriggered);
	}
	
	void OnDisable () {
		Messenger.RemoveListener("TrapWasTriggered", OnTrapWasTriggered);
	}
	
	void OnTrapWasTriggered () {
		DoVibrate();
	}
	
	
	public void ToggleVibrate () {
		if (HasVibrateSettingTurnedOn())
			SetVibrateSettings(0);
		else
			SetVibrateSettings(1);
		UpdateUI();
	}
	
	void UpdateUI () {
		if (vibrateSettingsText == null)
			return;
			
			if (HasVibrateSettingTurnedOn()) {
				vibrateSettingsText.text = "VIBRATE IS: ON";
			}
			else {
				vibrateSettingsText.text = "VIBRATE IS: OFF";
			}
		
	}
	
	void SetVibrateSettings (int value) {
		PlayerPrefs.SetInt("settings_vibrate",value);
	}
	
	/// <summary>
	/// A missing key means on; only a stored 0 turns vibration off.
	/// </summary>
	public bool HasVibrateSettingTurnedOn () {
		if (PlayerPrefs.HasKey("settings_vibrate")) {
			if (PlayerPrefs.GetInt("settings_vibrate") == 0)
				return false;
		}
		return true;
	}

	void Start () {
		UpdateUI();
	}
}
