using UnityEngine;

/// <summary>
/// Has no behaviour: Start and Update are empty.
/// </summary>
public class TurnHandler : MonoBehaviour {

	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

}
