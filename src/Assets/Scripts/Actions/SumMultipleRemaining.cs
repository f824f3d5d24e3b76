using UnityEngine;

[RequireComponent(typeof(MultipleRemaining))]
public class SumMultipleRemaining : MonoBehaviour {

    private MultipleRemaining remaining;
    public MultipleRemaining a;
    public MultipleRemaining b;

	// Use this for initialization
	void Start () {
        remaining = this.GetComponent<MultipleRemaining>();
	}
	
	// Update is called once per frame
	void Update () {

        // Recomputed every frame, so any direct change to this count is overwritten on the next
        // frame.
        remaining.SetRemainingCountTo(a.GetRemainingCount() + b.GetRemainingCount());
    }
}
