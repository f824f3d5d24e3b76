/*
 * Grows a bar's width from 1 to 400 px at 200 px per second, about two seconds, then broadcasts
 * GenericProgressBarCompleted once.
 */
using UnityEngine;

public class GenericActionProgressbar : MonoBehaviour {

	private RectTransform rect;
	private float currentProgress = 1;
	private int maxProgress = 400;
	private int progressBarHeight = 60;
	private float progressbarspeed = 200;
	
	public bool completed;
	

	void Start () {
		rect = gameObject.GetComponent<RectTransform>();
		rect.sizeDelta = new Vector2(Mathf.FloorToInt(currentProgress), progressBarHeight);
	}

	/// <summary>
	/// Resetting on enable lets the same bar replay each time its object is activated.
	/// </summary>
	void OnEnable () {
		currentProgress = 1;
		completed = false;
	}

	void Completed () {
		completed = true;
		Messenger.Broadcast("GenericProgressBarCompleted");
	}
	
	void Update () {
		if (!completed) {
			rect.sizeDelta = new Vector2(Mathf.FloorToInt(currentProgress), progressBarHeight);
			currentProgress = currentProgress + Time.deltaTime * progressbarspeed;
			if (currentProgress >= maxProgress) {
				currentProgress = maxProgress;
				Completed();
			}
		}
	}
}
