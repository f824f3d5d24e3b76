/*
 * Shows an error panel with the message text whenever "errorOccurred" is broadcast with a string.
 */
using UnityEngine;
using UnityEngine.UI;

public class ErrorHandler : MonoBehaviour {

	public GameObject errorcontainer;
	public Text errortext;

	private void OnEnable() {
		Messenger<string>.AddListener ("errorOccurred", OnErrorOccurred);
	}

	private void OnDisable() {
		Messenger<string>.RemoveListener ("errorOccurred", OnErrorOccurred);
	}

	private void OnErrorOccurred (string message) {

		// The panel is only activated here, so it stays visible after later errors replace the
		// text.
		errorcontainer.SetActive (true);
		errortext.text = "Error :/ --- " + message;

	}

}
