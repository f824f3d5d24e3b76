/*
 * Holds a food item's configured calories, heating bonus and raw or heated flags, and exposes them
 * through getters.
 */
using UnityEngine;

public class Food : MonoBehaviour {
	public AudioClip consumeClip;
	public GameObject consumeActionButton;
	public GameObject heatActionButton;
	public int receiveCalories;
	public int increaseBodyTempWhenHeated;

	/// <summary>
	/// Both flags default to true and are only changed through the inspector or other code.
	/// </summary>
	public bool _isRaw = true;
	public bool _isHeated = true;
	
	public string GetName () {
		return gameObject.name;
	}

	public int GetCaloriesValue () {
		return receiveCalories;
	}

	public bool IsRaw () {
		return _isRaw;
	}

	public bool IsHeated () {
		return _isHeated;
	}

	public void Consume () {
	}

	public void Heat () {
	}

	void Start () {
	
	}

	void Update () {
	
	}
}
