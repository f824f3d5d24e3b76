/*
 * Chooses between the enabled and disabled continue buttons at startup, depending on a save flag
 * stored in PlayerPrefs for the configured scenario slot.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowContinueButton : MonoBehaviour {

	public GameObject continueButton = null;
	public GameObject continueButtonDisabled = null;
	public Text savegameinfotext = null;
	public int scenarioSaveSlot = 1;

	void Start () {

		if (SaveGameExists()) {
			continueButton.SetActive (true);
			continueButtonDisabled.SetActive (false);
			// The info text is only written when a save exists; otherwise it keeps its existing
			// content.
			savegameinfotext.text = "AUTO-SAVED GAME";
		} else {
			continueButton.SetActive (false);
			continueButtonDisabled.SetActive (true);
		}
	}

	public bool SaveGameExists() {
		// Slot 1 reads the key "scenario_1_savegameexists"; only a stored value of exactly 1
		// counts as a save.
		string property = "scenario_" + scenarioSaveSlot.ToString () + "_savegameexists";
		bool hasprop = PlayerPrefs.HasKey (property);

		if (hasprop == false) {
			return false;
		}

		int loadpref = PlayerPrefs.GetInt (property);
		if (loadpref == 1) {
			return true;
		}

		return false;
	}
}
