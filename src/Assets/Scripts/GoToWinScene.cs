/*
 * When enabled, waits 2.5 seconds and then loads the win scene.
 */
using UnityEngine;
using System.Collections;

public class GoToWinScene : MonoBehaviour {
	
	void OnEnable () {
		StartCoroutine("GoToWin");
	}

	IEnumerator GoToWin () {
		yield return new WaitForSeconds(2.5f);
		Application.LoadLevel("win");
	}
}
