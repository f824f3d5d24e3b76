/*
 * Counts creek arrivals: each "ArrivedToCreek" message adds one to the MultipleRemaining on the
 * same GameObject, which Start looks up.
 */
using UnityEngine;

public class ArrivedToCreek : MonoBehaviour {

    private MultipleRemaining remaining;

    private void OnEnable()
    {
        Messenger.AddListener("ArrivedToCreek", OnArrivedToCreek);
    }

    private void OnDisable()
    {
        Messenger.RemoveListener("ArrivedToCreek", OnArrivedToCreek);
    }

    private void OnArrivedToCreek()
    {
        remaining.IncreaseRemainingCountByOne();
    }

    // Use this for initialization
    void Start () {
        remaining = this.gameObject.GetComponent<MultipleRemaining>();
    }
}
