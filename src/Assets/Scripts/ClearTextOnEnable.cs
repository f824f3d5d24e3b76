/*
 * Resets the sibling Text component to initialText at Start and again whenever the object is
 * enabled, so the label does not show earlier text.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClearTextOnEnable : MonoBehaviour {
	private Text textComponent;

	public string initialText = string.Empty;

	void Start () {
		this.ClearText ();
	}

	/// <summary>
	/// Caches the Text lookup on first use, because Unity runs OnEnable before Start.
	/// </summary>
	void ClearText() {
		if (this.textComponent == null) {
			this.textComponent = this.gameObject.GetComponent<Text> ();
		}
		this.textComponent.text = this.initialText;
	}

	void OnEnable () {
		this.ClearText();
	}

	// Update is called once per frame
	void Update () {
	
	}
}
