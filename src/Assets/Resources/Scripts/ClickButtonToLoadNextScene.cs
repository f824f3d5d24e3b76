/*
 * Swaps one UI object for another when the button fires, then loads the named scene after a
 * half-second coroutine delay; the triggered flag makes repeat clicks do nothing.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ClickButtonToLoadNextScene : MonoBehaviour {
	
	public GameObject textsToHide;
	public GameObject textToShow;
	public string nextLevelName = "survival";
	
	public bool triggered = false;
	
	void Start () {
	}
	
	public void LoadNextScene () {		
		if (!triggered) {
			textsToHide.SetActive(false);		
			textToShow.SetActive(true);		
			triggered = true;
			StartCoroutine("LoadNextLevelDelay");
		}
	}
	
	IEnumerator LoadNextLevelDelay () {		
		yield return new WaitForSeconds(0.5f);
		Application.LoadLevel(nextLevelName);
	}
}
