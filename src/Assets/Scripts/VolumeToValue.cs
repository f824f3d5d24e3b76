/*
 * Sets the Animator's MaxVolume flag to true on request.
 */
using UnityEngine;

public class VolumeToValue : MonoBehaviour {
	private Animator animator;

	void Start () {
		animator = GetComponent<Animator>();
	}

	public void FadeToMaxVolume () {
		animator.SetBool("MaxVolume", true);
	}
}
