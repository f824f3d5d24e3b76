/*
 * Subscribes to LoadingNextScene while enabled and unsubscribes when disabled; the handler has an
 * empty body.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowOnLoading : MonoBehaviour {

	public string textToShow = "Loading...";

	void Start () {
	
	}

	void OnEnable () {
		Messenger.AddListener("LoadingNextScene", OnLoadingNextScene);
	}

	void OnDisable () {
		Messenger.RemoveListener("LoadingNextScene", OnLoadingNextScene);
	}
	
	void OnLoadingNextScene () {
	}



}
