/*
 * Counts lake arrivals: each "ArrivedToLake" message adds one to the MultipleRemaining on the same
 * GameObject, which Start looks up.
 */
using UnityEngine;

public class ArrivedToLake : MonoBehaviour {

    private MultipleRemaining remaining;

    private void OnEnable()
    {
        Messenger.AddListener("ArrivedToLake", OnArrivedToLake);
    }

    private void OnDisable()
    {
        Messenger.RemoveListener("ArrivedToLake", OnArrivedToLake);
    }

    private void OnArrivedToLake()
    {
        remaining.IncreaseRemainingCountByOne();
    }

    // Use this for initialization
    void Start () {
        remaining = this.gameObject.GetComponent<MultipleRemaining>();
    }
}
