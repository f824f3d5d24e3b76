/*
 * Seeds Unity's random generator in Awake from clock ticks cast to int.
 */
using UnityEngine;

public class Randomizer : MonoBehaviour {

	void Awake () {
		Random.seed = (int)System.DateTime.Now.Ticks;
	}
	
	void Update () {
	}
}
