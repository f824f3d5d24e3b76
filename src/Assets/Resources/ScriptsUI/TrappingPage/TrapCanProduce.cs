/*
 * On each HourPassed message the trap may catch something: the chance in percent is
 * chancesOfCatchingPerHour times this trap's own count. A catch adds one to the produced item and
 * broadcasts TrapWasTriggered, and StartedWalking sets the count to 0.
 */
using UnityEngine;

public class TrapCanProduce : MonoBehaviour {
	
	public MultipleRemaining produces;
	private MultipleRemaining remaining;
	public int chancesOfCatchingPerHour;
	
	void Start () {
		remaining = GetComponent<MultipleRemaining>();
	}
	
	void OnEnable () {
		Messenger.AddListener("HourPassed", OnHourPassed);
		Messenger.AddListener("StartedWalking", OnStartedWalking);
	}
	
	void OnDisable () {
		Messenger.RemoveListener("HourPassed", OnHourPassed);
		Messenger.RemoveListener("StartedWalking", OnStartedWalking);
	}
	
	void OnStartedWalking () {
		RemoveTrap();
	}
	
	void OnHourPassed () {
		// For example, a chance of 10 with 3 traps accepts 30 of the 100 values, a 30% catch; once
		// the product reaches 100, every hour catches.
		if (remaining.HasOneOrMoreRemaining() && Random.Range(0,100) < (chancesOfCatchingPerHour*remaining.GetRemainingCount())) {
			Produce();
			Messenger.Broadcast("TrapWasTriggered");
		}
	}
	
	public void Produce () {
		produces.IncreaseRemainingCountByOne();
		ResetTrap();
	}
	
	public MultipleRemaining GetProduces () {
		return produces;
	}
	
	public void RemoveTrap () {
		remaining.SetRemainingCountTo(0);
	}
	
	public void ResetTrap () {
		if (remaining.HasNothingRemaining()) {			
		}
	}
}
