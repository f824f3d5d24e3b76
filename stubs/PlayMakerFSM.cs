// Stand-in for PlayMaker's PlayMakerFSM: it keeps the events it was sent. Not PlayMaker's code.
using System.Collections.Generic;
using UnityEngine;

public class PlayMakerFSM : MonoBehaviour
{
	public readonly List<string> sentEvents = new List<string>();

	public void SendEvent(string fsmEvent)
	{
		sentEvents.Add(fsmEvent);
	}
}
