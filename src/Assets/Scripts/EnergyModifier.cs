/*
 * Adjusts the energy counter on this object in response to four messages. Eating adds its
 * calories, drinking a safe liquid adds its calories only when positive, spoiled food caps energy
 * at 100, and moderate work costs one point.
 */
using UnityEngine;

public class EnergyModifier : MonoBehaviour {

	private MultipleRemaining energy;

	void Start () {
		this.energy = this.GetComponent<MultipleRemaining> ();
	}

	void OnEnable() {
		Messenger<int>.AddListener("AteSomething", OnAteSomething);
		Messenger<int>.AddListener("DrinkingSafeLiquid", OnDrinkingSomething);
		Messenger.AddListener("AteSpoiledFood", OnAteSpoiledFood);
		Messenger.AddListener("DidModerateWork", OnDidModerateWork);
	}
	
	void OnDisable() {
		Messenger<int>.RemoveListener("AteSomething", OnAteSomething);
		Messenger<int>.RemoveListener("DrinkingSafeLiquid", OnDrinkingSomething);
		Messenger.RemoveListener("AteSpoiledFood", OnAteSpoiledFood);
		Messenger.RemoveListener("DidModerateWork", OnDidModerateWork);
	}

	

	void OnDrinkingSomething (int receiveCalories) {
		if (receiveCalories > 0) {
			this.energy.IncreaseRemainingCount(receiveCalories);
		}
	}

	/// <summary>
	/// Unlike drinking, a negative amount is passed through here and can lower energy, which the
	/// counter floors at zero.
	/// </summary>
	void OnAteSomething (int receiveCalories) {
		this.energy.IncreaseRemainingCount(receiveCalories);
	}



	/// <summary>
	/// Only ever lowers energy; a count of 100 or below is left as is.
	/// </summary>
	void OnAteSpoiledFood() {
		if (this.energy.GetRemainingCount () > 100) {
			this.energy.SetRemainingCountTo(100);
		}
	}

	void OnDidModerateWork() {
		this.energy.ReduceRemainingCountBy (1);
	}
}
