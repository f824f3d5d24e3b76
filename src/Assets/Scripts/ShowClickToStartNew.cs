/*
 * Shows the start-new-game button after 2.5 seconds, and from then on any left click loads the
 * intro scene.
 */
using UnityEngine;
using System.Collections;

public class ShowClickToStartNew : MonoBehaviour {
	public GameObject clickToStartNewGameGO;
	private float allowMouseClickTime;
	
	void Start () {
		allowMouseClickTime = Time.time + 2.5f;
		StartCoroutine("ShowClickToStartNewButton");
	}

	void Update () {
		// Clicks before the button appears are ignored, because allowMouseClickTime matches the
		// coroutine's 2.5 second delay.
		if (Input.GetMouseButtonDown(0) && Time.time > allowMouseClickTime) {
			Application.LoadLevel("intro");
		}
	}

	IEnumerator ShowClickToStartNewButton () {
		yield return new WaitForSeconds(2.5f);
		clickToStartNewGameGO.SetActive(true);
	}
}
