/*
 * Loads the scene named by nextLevelName after half a second, either continuing or starting fresh
 * in a save slot.
 */
using UnityEngine;
using System.Collections;

public class LoadScenario : MonoBehaviour {
	/// <summary>
	/// Once set, further calls do nothing, so only one delayed load is started.
	/// </summary>
	public bool triggered;

	public string nextLevelName = "survival";

	void Start () {
	
	}

	public void LoadNextScenario () {
		if (!triggered) {
			// for some reason this toggles multiple times
			triggered = true;
			StartCoroutine("LoadNextLevelDelay");
		}
	}

	public void StartNewGame (int scenarioSaveSlot) {
		if (!triggered) {
			// For slot 2 this writes 0 to "scenario_2_savegameexists".
			var key = "scenario_" + scenarioSaveSlot.ToString() + "_savegameexists";
			PlayerPrefs.SetInt(key, 0);

			triggered = true;
			StartCoroutine("LoadNextLevelDelay");
		}
	}

	IEnumerator LoadNextLevelDelay () {
		yield return new WaitForSeconds(0.5f);
		Application.LoadLevel(nextLevelName);
	}
}
