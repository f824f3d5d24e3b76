/*
 * Turns every empty bottle into a bottle of unsafe water in one 15-minute action shown through the
 * tagged GenericActionHandler, picking the message by bottle count. With no empty bottle it still
 * shows a 15-minute action that explains the problem.
 */
using UnityEngine;

public class WaterAction : MonoBehaviour {

    GenericActionHandler genericActionHandler;

    public MultipleRemaining waterBottleEmptyGO;
    public MultipleRemaining waterBottleUnsafeWaterGO;

    // Use this for initialization
    void Start () {
        genericActionHandler = GameObject.FindWithTag("GenericActionHandler").GetComponent<GenericActionHandler>();
    }
    
    public void CollectWater()
    {
        if(waterBottleEmptyGO.HasOneOrMoreRemaining())
        {
            bool multipleBottles = true;
            // The count is read before the bottles are moved, because it becomes zero afterwards.
            if(waterBottleEmptyGO.GetRemainingCount() == 1)
            {
                multipleBottles = false;
            }

            // The whole empty count moves over: 3 empty bottles become 3 more unsafe ones and 0
            // empty.
            waterBottleUnsafeWaterGO.IncreaseRemainingCount(waterBottleEmptyGO.GetRemainingCount());
            waterBottleEmptyGO.ReduceRemainingCountToZero();

            if (multipleBottles)
            {
                genericActionHandler.ShowActionUI("COLLECTING WATER", "Your water bottles are now all full", 15, null);
            }
            else
            {
                genericActionHandler.ShowActionUI("COLLECTING WATER", "Your water bottle is now full", 15, null);
            }
        }
        else
        {
            genericActionHandler.ShowActionUI("ABOUT TO COLLECT WATER", "Oh, I don't have an empty bottle to fill.", 15, null);
        }
    }
}
