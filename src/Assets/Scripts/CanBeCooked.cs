/*
 * Exposes an inspector-set cooking sound and the list of prefabs that cooking yields, each through
 * a plain getter.
 */
using UnityEngine;

public class CanBeCooked : MonoBehaviour {

	public AudioClip cookingClip;
	public GameObject[] producesPrefab;
	
	public AudioClip GetCookingClip() {
		return this.cookingClip;
	}
	
	public GameObject[] GetProducesPrefabs() {
		return this.producesPrefab;
	}

	// Use this for initialization
	void Start () {
		if (this.GetCookingClip () == null) {

		}



	}

}
