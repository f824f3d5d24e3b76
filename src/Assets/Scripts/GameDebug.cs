/*
 * Shows a debug message by replacing the text of the UI Text tagged Debug, found once at Start.
 */
using UnityEngine;

public class GameDebug : MonoBehaviour {
	public static UnityEngine.UI.Text ui;

	void Start ()
	{
		GameDebug.ui = GameObject.FindWithTag("Debug").GetComponent<UnityEngine.UI.Text>();
	}

	void Update ()
	{

	}
	
	public static void Log (string msg)
	{
		GameDebug.ui.text = msg;
	}
}
