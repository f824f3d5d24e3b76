/*
 * At start, shows the stored best distance and how that run ended, or a placeholder when no
 * highscore is saved.
 */
using UnityEngine;
using UnityEngine.UI;

public class DisplayHighScore : MonoBehaviour {

	public ScoreHandler scoreHandler;
	public Text scoreText;
	
	void Start () {
		if (scoreHandler.HasHighscore()) {
			var gameOverReason = string.Empty;
			// Codes 1 to 3 match ScoreHandler's walk-to-safety, thirst and cold endings. Any other
			// code, including 0 when nothing is stored, adds no reason text.
			switch (scoreHandler.getAlltimeHighscoreGameOverReason()) {
				case 1:
					gameOverReason = "Survived " + scoreHandler.getAlltimeDaysSurvived().ToString() + " days in the wilderness and reached safety.";
					break;
				case 2:
					gameOverReason = "Perished by thirst after " + scoreHandler.getAlltimeDaysSurvived().ToString() + " days in the wilderness.";
					break;
				case 3:
					gameOverReason = "Perished by coldness after " + scoreHandler.getAlltimeDaysSurvived().ToString() + " days in the wilderness.";
					break;
				default:
					gameOverReason = string.Empty;
					break;
			}

			scoreText.text = "Your current best score is: " + scoreHandler.getAlltimeTraveled().ToString() + " miles. " + gameOverReason;
		} else {
			scoreText.text = "No highscore yet...";
		}
	}

	void Update () {
	
	}
}
