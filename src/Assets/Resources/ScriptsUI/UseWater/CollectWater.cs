/*
 * Describes a water-collecting action: required and consumed gear, a produced item, and optional
 * raincatcher swapping. GetCanBeCrafted gates it on every gear entry and on the produced item
 * being below its maximum. DoCollectWater then fills one bottle or converts all consumed stock,
 * and may turn a filled raincatcher back into an empty one.
 */
using UnityEngine;

public class CollectWater : MonoBehaviour {
	
	[Header("[requires]")]
	public RequiredGear[] RequiresGear;
	[Header("[consumes]")]
	public RequiredGear[] ConsumesGear;
	[Header("[produces gear]")]
	public MultipleRemaining producesGear;	
	
	public string RecipeTitle;
	public string RecipeDescription;
	
	public bool isRaincatcher = false;
	public MultipleRemaining raincatcherFilledWithWater;
	public MultipleRemaining emptyRaincatcher;
	
	public bool fillAllEmptyBottles = false;

	public int CollectTime = 30;
	public int amountToProduce = 1;
		
	public MultipleRemaining GetProducesGear () {
		return producesGear;
	}	
	
	public int GetTimeNeededToCollectWater () {
		return CollectTime;
	}
	
	/// <summary>
	/// Lists the required entries first, then the consumed ones, and drops the final ", ".
	/// </summary>
	public string GetConsumesItemsText () {
		
		string tempString = string.Empty;
		
		foreach (RequiredGear singleRequiredGear in RequiresGear) {
			tempString = tempString + singleRequiredGear.GetConsumesText() + ", ";
		}
		
		foreach (RequiredGear singleConsumesGear in ConsumesGear) {
			tempString = tempString + singleConsumesGear.GetConsumesText() + ", ";
		}
		
		if (tempString.Length > 2) 
			tempString = tempString.Remove(tempString.Length - 2);
		
		return tempString;
	}
	
	public bool GetCanBeCrafted () {
	
		foreach (RequiredGear singleConsumesGear in ConsumesGear) {
			if (!singleConsumesGear.GetCanBeCrafted())
				return false;
		}
		
		foreach (RequiredGear singleRequiredGear in RequiresGear) {
			if (!singleRequiredGear.GetCanBeCrafted())
				return false;
		}
		
		// The cap on the produced item is checked after the gear, so a full stock blocks
		// collection even when all gear is available.
		if (HasProducedMaxAmountOfGear()) {
			return false;
		}
	
		return true;
	}
	
	public void DoCollectWater () {
		if (fillAllEmptyBottles) {
			CollectWaterToAllEmptyBottles();
		}
		else {
			CollectWaterToOneBottle();
		}
		HandleRaincatcher();
	}
	
	void CollectWaterToAllEmptyBottles () {
		
		// Produces as many as the consumed entry held: for example, 3 empty bottles are all
		// removed and 3 filled ones added. With several consumed entries, the last entry's count
		// is used.
		int amountToProduce = 0; 
		
		foreach (RequiredGear singleConsumesGear in ConsumesGear) {
			MultipleRemaining singleConsumesChild = singleConsumesGear.GetRemaining();
			amountToProduce = singleConsumesChild.GetRemainingCount();
			
			singleConsumesChild.ReduceRemainingCountBy(amountToProduce);
		}	
		
		producesGear.IncreaseRemainingCount(amountToProduce);
	}
	
	void CollectWaterToOneBottle () {
		foreach (RequiredGear singleConsumesGear in ConsumesGear) {
			MultipleRemaining singleConsumesChild = singleConsumesGear.GetRemaining();
			singleConsumesChild.ReduceRemainingCountBy(singleConsumesGear.GetRequiredAmount());
		}	
		
		producesGear.IncreaseRemainingCount(amountToProduce);
	}
	
	void HandleRaincatcher () {
		if (!isRaincatcher) {
			return;
		}
		
		// Random.Range(0,100) < 30 accepts 30 of 100 values, so each collection has a 30% chance
		// of turning one filled raincatcher back into an empty one.
		if (Random.Range(0,100) < 30) {
			raincatcherFilledWithWater.ReduceRemainingCountByOne();
			emptyRaincatcher.IncreaseRemainingCountByOne();
		}
	}
	
	public bool HasProducedMaxAmountOfGear () {	
		return producesGear.ReachedMaxRemaining();
	}
}
