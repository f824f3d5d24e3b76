/*
 * Describes one random encounter: the resource it takes and how much. It may only fire while that
 * resource has units, and firing uses up one of its own MultipleRemaining count.
 */
using UnityEngine;

public class RandomEncounter : MonoBehaviour {

	// resource to lose

	public MultipleRemaining resourceToLose;
	public string encounterTitle;
	public string description;

	private MultipleRemaining remaining;

	public int loseAmount = 1;

	private void Start() {
		remaining = gameObject.GetComponent<MultipleRemaining> ();
	}

	public bool CanHappen() {

		if (resourceToLose.HasOneOrMoreRemaining () == true) {
			return true;
		}

		return false;
	}

	/// <summary>
	/// Both counts drop together: the encounter's own count by one and the resource by loseAmount.
	/// </summary>
	public void DealWithTheEncounter() {

		remaining.ReduceRemainingCountByOne ();
		resourceToLose.ReduceRemainingCountBy (loseAmount);
	}

}
