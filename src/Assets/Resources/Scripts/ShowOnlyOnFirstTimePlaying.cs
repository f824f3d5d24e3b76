/*
 * On first launch, stores a PlayerPrefs key and shows the audio recommendation; once the key
 * exists, later launches show the loading object and load the next scene straight away.
 */
using UnityEngine;

public class ShowOnlyOnFirstTimePlaying : MonoBehaviour {
	
	public GameObject showAudioRecommendationGO;
	public GameObject loadingGO;
	
	public string nextLevelName = "survival";

	void Start () {
		if (PlayerPrefs.HasKey("audio_recommendation_shown")) {
			loadingGO.SetActive(true);
			Application.LoadLevel(nextLevelName);
		}
		else {
			PlayerPrefs.SetString("audio_recommendation_shown","hmmmm_curious_are_we");
			showAudioRecommendationGO.SetActive(true);
		}
	}
	
	void Update () {
		
	}
}
