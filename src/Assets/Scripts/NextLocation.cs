/*
 * Empty component whose Start and Update methods do nothing.
 */
using UnityEngine;

public class NextLocation : MonoBehaviour {
	
	void Start () {
	}
	
	void Update () {
	}
}
