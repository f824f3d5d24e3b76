using UnityEngine;

/// <summary>
/// Start and Update are empty, and the button reference is only stored.
/// </summary>
public class GetWaterActionAvailability : MonoBehaviour {

    public GameObject waterActionButton;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
