/*
 * At Start, writes the sibling Version component's text into the sibling UI Text.
 */
using UnityEngine;
using System;

public class DisplayVersion : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Version version = this.gameObject.GetComponent<Version>();

		this.gameObject.GetComponent<UnityEngine.UI.Text> ().text = version.GetVersionText ();
	}
	
}
