/*
 * At start, activates one of two objects depending on whether a highscore exists; neither one is
 * deactivated.
 */
using UnityEngine;

public class ShowTurnOnAudioRecommendation : MonoBehaviour {

	public ScoreHandler scoreHandler;
	public GameObject showIfHasPlayedEarlierGO;
	public GameObject showIfWithoutScoreGO;
	
	void Start () {
		if (scoreHandler.HasHighscore()) {
			showIfHasPlayedEarlierGO.SetActive(true);
		} else {
			showIfWithoutScoreGO.SetActive(true);
		}

	}

	void Update () {
	
	}
}
