/*
 * Raises the sibling counter when liquid is consumed: a DrinkingSafeLiquid message adds the fixed
 * modifyRemainingBy, and ConsumedSomethingThatReducesThirst adds the amount it carries.
 */
using UnityEngine;

public class ModifyOnDrinkingCleanWater : MonoBehaviour {

	public int modifyRemainingBy = 10;
	private MultipleRemaining remaining;
	
	void Start () {
		this.remaining = this.gameObject.GetComponent<MultipleRemaining> ();
	}
	
	void OnEnable() {
		Messenger<int>.AddListener("DrinkingSafeLiquid", OnDrinkingWater);
		Messenger<int>.AddListener("ConsumedSomethingThatReducesThirst", OnConsumedSomethingThatReducesThirst);
	}
	


	void OnDisable() {
		Messenger<int>.RemoveListener("DrinkingSafeLiquid", OnDrinkingWater);
		Messenger<int>.RemoveListener("ConsumedSomethingThatReducesThirst", OnConsumedSomethingThatReducesThirst);
	}
	
	/// <summary>
	/// The message's integer is ignored, so every safe drink adds modifyRemainingBy, 10 by default.
	/// </summary>
	void OnDrinkingWater(int energy) {
		this.remaining.IncreaseRemainingCount (this.modifyRemainingBy);
	}

	void OnConsumedSomethingThatReducesThirst(int reduceThirstBy) {
		this.remaining.IncreaseRemainingCount (reduceThirstBy);
	}
	

}
