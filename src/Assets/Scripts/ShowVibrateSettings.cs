/*
 * Flips the "settings_vibrate" PlayerPrefs value each time ToggledVibrateSettings is broadcast,
 * and reports whether vibration is on.
 */
using UnityEngine;

public class ShowVibrateSettings : MonoBehaviour {
	void OnEnable () {
		Messenger.AddListener("ToggledVibrateSettings", OnToggledVibrateSettings);
	}

	void OnDisable () {
		Messenger.RemoveListener("ToggledVibrateSettings", OnToggledVibrateSettings);
	}

	/// <summary>
	/// A setting that is on or missing becomes 0; one that is off becomes 1.
	/// </summary>
	void OnToggledVibrateSettings () {
		if (HasVibrateSettingTurnedOn()){
			SetVibrateSettings(0);
		} else {
			SetVibrateSettings(1);
		}
	}

	void SetVibrateSettings (int value) {
		PlayerPrefs.SetInt("settings_vibrate", value);
	}

	/// <summary>
	/// Only a stored 0 means off, so a fresh install counts as on.
	/// </summary>
	public bool HasVibrateSettingTurnedOn () {
		if (PlayerPrefs.HasKey("settings_vibrate") && PlayerPrefs.GetInt("settings_vibrate") == 0) {
			return false;
		}
		return true;
	}

	void Start () {
	}
}
