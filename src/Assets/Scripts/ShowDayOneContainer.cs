/*
 * At start, shows a loading panel for one second when a saved game exists, or else the day-one
 * panel for a new game. The save check goes through the object tagged SaveLoadGameHandler.
 */
using UnityEngine;
using System.Collections;

public class ShowDayOneContainer : MonoBehaviour
{
    public GameObject dayOneContainerToShowGO;
    public GameObject loadingExistingGame;

    SaveLoadGameHandler saveLoadGameHandler;

	// Use this for initialization
	void Start ()
    {
        saveLoadGameHandler = GameObject.FindWithTag("SaveLoadGameHandler").GetComponent<SaveLoadGameHandler>();
	    if (saveLoadGameHandler.SaveGameExists())
        {
            loadingExistingGame.SetActive(true);
            StartCoroutine(WaitAndHideLoadingScreen(1.0f));
        }
	    else
        {
            dayOneContainerToShowGO.SetActive(true);
        }
	}

    IEnumerator WaitAndHideLoadingScreen(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        loadingExistingGame.SetActive(false);
    }

}
