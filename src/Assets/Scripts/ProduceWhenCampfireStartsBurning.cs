/*
 * Holds a private counter reference and two inspector-set transforms, firecraftParent and
 * objectPool.
 */
using UnityEngine;

public class ProduceWhenCampfireStartsBurning : MonoBehaviour {

	private MultipleRemaining remaining;
	public Transform firecraftParent;
	public Transform objectPool;

	// Use this for initialization
	void Start () {
	
	}
	
	void OnEnable() {

	}
	
	void OnDisable() {

	}
}
