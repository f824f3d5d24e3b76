/*
 * Carries inspector-set data for a drinkable item: a drinking sound, a calorie amount and a linked
 * counter, with getters for the latter two.
 */
using UnityEngine;

public class CanBeDrink : MonoBehaviour {
	
	public AudioClip drinkingClip;
	public int receiveCalories;
	public MultipleRemaining produceAfterDrinkingCompleted;

	public int GetReceiveCalories() {
		return this.receiveCalories;
	}

	public MultipleRemaining GetProduceAfterDrinkingCompleted() {
		return this.produceAfterDrinkingCompleted;
	}

}
