/*
 * Writes the names of the trap container's children into a label as a comma-separated list, or
 * "(none)" when the container has no children.
 */
using UnityEngine;
using UnityEngine.UI;

public class ListCurrentlyActiveTraps : MonoBehaviour {
	
	public Transform trapsInUseContainer;
	public Text currentListOfTraps;
	
	public void UpdateCurrentlyAvailableTrapsUI () {
		
		string tempString = string.Empty;
		int count = trapsInUseContainer.childCount;
		
		if (count == 0)
		{
			currentListOfTraps.text = "(none)";
			return;
		}
		
		for (int i=0; i < count; i++) {
			Transform child = trapsInUseContainer.GetChild(i);
			tempString = tempString + child.name + ", ";
		}
		// Strips the trailing ", "; for example "Snare, Net, " becomes "Snare, Net".
		if (tempString.Length > 2) 
			tempString = tempString.Remove(tempString.Length - 2);
		
		currentListOfTraps.text = tempString;
	}
}
