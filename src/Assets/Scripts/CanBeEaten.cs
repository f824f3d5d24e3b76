/*
 * Carries inspector-set data for an edible item: a sound, the calories it grants and a thirst
 * reduction.
 */
using UnityEngine;

public class CanBeEaten : MonoBehaviour {

	public AudioClip eatingClip;
	public int receiveCalories;
	public int reduceThirstBy;
	
	public int GetReceiveCalories() {
		return this.receiveCalories;
	}

	public int GetReduceThirstBy() {
		return this.reduceThirstBy;
	}

}
