using UnityEngine;
using System.Collections;

public class SetHasGameInProgress : MonoBehaviour {
	public bool ResetHasGameInProgress;
	public bool LoadGameIfInProgress;
	public GameObject loadGameScreen;

	private MultipleRemaining remaining;

	void OnEnable () {
		Messenger.AddListener("SaveGame", OnSaveGame);
	}

	void OnDisable () {
		Messenger.RemoveListener("SaveGame", OnSaveGame);
	}

	void OnSaveGame () {
		SetHasSaveGame(true);
	}

	void Start () {
		if (ResetHasGameInProgress) {
			SetHasSaveGame(false);
		}

		if (LoadGameIfInProgress && HasSaveGame()) {
			Messenger.Broadcast("LoadGame");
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
