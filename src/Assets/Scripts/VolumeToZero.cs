/*
 * Clears the Animator's MaxVolume flag when asked to, or when LoadingNextScene is broadcast.
 */
using UnityEngine;

public class VolumeToZero : MonoBehaviour {
	private Animator animator;

	void Start () {
		animator = GetComponent<Animator>();
	}

	void OnEnable () {
		Messenger.AddListener("LoadingNextScene", OnLoadingNextScene);
	}

	void OnDisable () {
		Messenger.RemoveListener("LoadingNextScene", OnLoadingNextScene);
	}
	
	public void FadeVolumeToZero () {
		animator.SetBool("MaxVolume", false);
	}

	/// <summary>
	/// Same effect as FadeVolumeToZero, triggered by the message instead of a direct call.
	/// </summary>
	void OnLoadingNextScene () {
		animator.SetBool("MaxVolume", false);
	}
}
