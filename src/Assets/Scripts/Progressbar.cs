/*
 * Grows a bar from 1 to 400 px at 100 px per second. It broadcasts DoingAction at three randomized
 * points along the way and CompletedAction at the end. Each enable resets the progress and rerolls
 * the points.
 */
using UnityEngine;

public class Progressbar : MonoBehaviour {

	private RectTransform rect;
	private float currentProgress = 1;
	private int maxProgress = 400;
	private int progressBarHeight = 60;
	private float progressbarspeed = 100;
	private int firstCheck;
	private int secondCheck;
	private int thirdCheck;
	private bool firstCheckDone;
	private bool secondCheckDone;
	private bool thirdCheckDone;
	
	public bool completed;
	

	void Start () {
		rect = gameObject.GetComponent<RectTransform>();
		rect.sizeDelta = new Vector2(Mathf.FloorToInt(currentProgress), progressBarHeight);
	}

	void OnEnable () {
		currentProgress = 1;
		completed = false;

		// Integer Random.Range excludes its maximum, so the checks fall in 70 to 89, 180 to 199
		// and 325 to 329.
		firstCheck = UnityEngine.Random.Range(70, 90);
		secondCheck = UnityEngine.Random.Range(180, 200);
		thirdCheck = UnityEngine.Random.Range(325, 330);

		firstCheckDone = false;
		secondCheckDone = false;
		thirdCheckDone = false;
	}

	void Completed () {
		completed = true;
		Messenger.Broadcast("CompletedAction");
	}
	
	void Update () {
		if (!completed) {
			rect.sizeDelta = new Vector2(Mathf.FloorToInt(currentProgress), progressBarHeight);
			currentProgress = currentProgress + Time.deltaTime * progressbarspeed;

			// The else-if chain fires at most one check per frame and always in order. A large
			// frame jump that passes two points therefore fires the second one on the next frame.
			if (!firstCheckDone) {
				if (currentProgress > firstCheck) {
					firstCheckDone = true;
					Messenger.Broadcast("DoingAction");
				}
			} else if (!secondCheckDone) {
				if (currentProgress > secondCheck) {
					secondCheckDone = true;
					Messenger.Broadcast("DoingAction");
				}
			} else if (!thirdCheckDone) {
				if (currentProgress > thirdCheck) {
					thirdCheckDone = true;
					Messenger.Broadcast("DoingAction");
				}
			}


			// The comparison is strict, so completion comes on the frame progress passes 400, not
			// when it equals it.
			if (currentProgress > maxProgress) {
				currentProgress = maxProgress;
				Completed();
			}
		}
	}
}
