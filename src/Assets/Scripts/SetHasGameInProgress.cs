/*
 * Marks a global "save game exists" flag whenever a SaveGame message arrives. At start it can
 * clear that flag, or load the configured slot and show a loading screen for 2.5 seconds.
 */
using UnityEngine;
using System.Collections;

public class SetHasGameInProgress : MonoBehaviour {
	public bool ResetHasGameInProgress;
	public bool LoadGameIfInProgress;
	public GameObject loadGameScreen;
	public int scenarioSaveSlot = 1;

	private MultipleRemaining remaining;

	void OnEnable () {
		Messenger<int>.AddListener("SaveGame", OnSaveGame);
	}

	void OnDisable () {
		Messenger<int>.RemoveListener("SaveGame", OnSaveGame);
	}

	/// <summary>
	/// The scenario argument is ignored; any save sets the single shared flag.
	/// </summary>
	void OnSaveGame (int scenario) {
		SetHasSaveGame(true);
	}

	void Start () {
		// The reset runs before the load check, so with both options on nothing is loaded.
		if (ResetHasGameInProgress) {
			SetHasSaveGame(false);
		}

		if (LoadGameIfInProgress && HasSaveGame()) {
			Messenger<int>.Broadcast("LoadGame", scenarioSaveSlot);
			loadGameScreen.SetActive(true);
			StartCoroutine("DelayedHideLoadScreen");
		}
	}

	void SetHasSaveGame (bool flag) {
		int hasGameInProgress = 0;
		if (flag) {
			hasGameInProgress = 1;
		}
		PlayerPrefs.SetInt("save_game_exists", hasGameInProgress);
	}

	/// <summary>
	/// Only a stored value of 1 counts; a missing key means no save.
	/// </summary>
	bool HasSaveGame () {
		if (PlayerPrefs.HasKey("save_game_exists") && PlayerPrefs.GetInt("save_game_exists") == 1) {
			return true;
		}
		return false;
	}

	IEnumerator DelayedHideLoadScreen () {
		yield return new WaitForSeconds(2.5f);
		loadGameScreen.SetActive(false);
	}
}
