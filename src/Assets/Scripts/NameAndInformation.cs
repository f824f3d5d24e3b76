/*
 * Holds an item's display data set in the inspector: title, description, icon and icon size, a
 * selection sound, and whether it may be thrown away. GetItemName and GetTitle both return the
 * same title.
 */
using UnityEngine;

public class NameAndInformation : MonoBehaviour {

	public AudioClip selectClip;
	public Sprite icon;
	public string title = string.Empty;
	public string description = string.Empty;
	public bool canBeThrownAway = true;
	public Vector2 iconSize = Vector2.zero;

	public string GetItemName() {
		return this.title;
	}

	public string GetTitle() {
		return this.title;
	}

	public string GetDescription() {
		return this.description;
	}
	// Use this for initialization
	void Start () {

	}

	public Sprite GetIcon() {
		return this.icon;
	}

	public Vector2 GetIconSize() {
		return this.iconSize;
	}

	public AudioClip GetSelectedAudioClip () {
		return this.selectClip;
	}
}
