/*
 * When "CollectTrap" is broadcast, moves this object's whole MultipleRemaining count into every
 * listed target and then empties the source.
 */
using UnityEngine;

public class CollectTrapListener : MonoBehaviour
{

	[Header ("Tip: check Recipe!")]
	public MultipleRemaining[] collectingTrapGetsYou;
	private MultipleRemaining remaining;

	private void Start ()
	{
		remaining = GetComponent<MultipleRemaining> ();
	}

	private void OnEnable ()
	{
		Messenger.AddListener ("CollectTrap", OnCollectTrap);
	}

	private void OnDisable ()
	{
		Messenger.RemoveListener ("CollectTrap", OnCollectTrap);
	}

	private void OnCollectTrap ()
	{

		if (remaining.HasNothingRemaining () == true) {
			return;
		}

		// Each target receives the full count, not a share: with 3 remaining and two targets, both
		// gain 3 and the source drops to 0.
		foreach (MultipleRemaining giveyou in collectingTrapGetsYou) {
			giveyou.IncreaseRemainingCount (remaining.GetRemainingCount ());
		}

		remaining.ReduceRemainingCountToZero ();

	}
}
