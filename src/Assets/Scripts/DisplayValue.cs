/*
 * Draws a bar for the sibling Value component, easing the shown amount toward the real one by one
 * unit per frame.
 */
using UnityEngine;

public class DisplayValue : MonoBehaviour {

	private Value value;
	public RectTransform barRectCurrentValue;
	public UnityEngine.UI.Text currentValueText;

	// Use this for initialization
	void Start () {
		this.value = this.GetComponent<Value> ();
	}

	private int displayValue = 0;
	private int height = 50;


	// Update is called once per frame
	void Update () {
		if (this.value.GetCurrentValue () > this.displayValue) {
			this.displayValue = this.displayValue + 1;
		}
		if (this.value.GetCurrentValue () < this.displayValue) {
			this.displayValue = this.displayValue - 1;
		}

		// The size is two units of width per point at a fixed height of 50, so a displayed 100
		// gives a 200 by 50 bar.
		barRectCurrentValue.sizeDelta = new Vector2 (this.displayValue * 2, this.height);	


	}
}
