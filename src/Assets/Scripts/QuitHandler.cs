/*
 * QuitGame closes the application; the Escape check in Update has no body.
 */
using UnityEngine;

public class QuitHandler : MonoBehaviour {

	void Start () {
	}
	
	void Update () {
		
		if (Input.GetKeyDown(KeyCode.Escape)) {
		}
	}

	public void QuitGame () {
		Application.Quit();
	}
}
