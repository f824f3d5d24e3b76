/*
 * Escape pauses game time, opens the quit screen and asks the save handler to save. Both exit
 * methods hide the quit screen, broadcast QuittingBackToMainMenu, show the saving screen, and load
 * the intro scene after 2.5 seconds.
 */
using UnityEngine;
using System.Collections;

public class AskToQuit : MonoBehaviour {
	public GameObject quitScreen;
	public GameObject savingScreen;
	private SaveLoadGameHandler saveLoadGameHandler;
	public GameTimeTicks gametime;
	
	void Start () {
		// The handler is looked up once by tag, so the scene needs an object tagged
		// SaveLoadGameHandler before this runs.
		saveLoadGameHandler = GameObject.FindWithTag("SaveLoadGameHandler").GetComponent<SaveLoadGameHandler>();
	}

	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape)) {
			// PAUSE GAME
			gametime.PauseTime();
			quitScreen.SetActive(true);
			saveLoadGameHandler.SaveWhenGoingToQuitScreen();
		}
	}

	public void QuitGameAndExitForGood () {
		quitScreen.SetActive(false);
		Messenger.Broadcast("QuittingBackToMainMenu");
		savingScreen.SetActive(true);
		StartCoroutine("DelayedGoToIntro");
	}

	public void BackToMainMenu () {
		// show saving screen
		savingScreen.SetActive(true);
		quitScreen.SetActive(false);
		Messenger.Broadcast("QuittingBackToMainMenu");
		savingScreen.SetActive(true);
		StartCoroutine("DelayedGoToIntro");
	}

	/// <summary>
	/// The 2.5 second wait keeps the saving screen visible before the scene changes.
	/// </summary>
	IEnumerator DelayedGoToIntro () {
		yield return new WaitForSeconds(2.5f);
		Application.LoadLevel("intro");
	}
}
