using UnityEngine;

/// <summary>
/// Data holder for a fire-starting tool: minutes taken, sound, and odds, which default to 50.
/// </summary>
public class CanBeUsedToStartFire : MonoBehaviour {

	public int minutesToCreateFire;
	public AudioClip startFireClip;
	public int oddsOfCreatingFire = 50;

	public int GetMinutesToCreateFire () {
		return this.minutesToCreateFire;
	}

	public int GetOddsOfCreatingFire() {
		return this.oddsOfCreatingFire;
	}

	public AudioClip GetStartFireClip () {
		return this.startFireClip;
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
