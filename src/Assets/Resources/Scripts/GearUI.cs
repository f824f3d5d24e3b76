/*
 * Keeps a reference to a source object and writes a gear item's name, and its size prefixed with
 * "SIZE: ", into two UI text fields.
 */
using UnityEngine;
using UnityEngine.UI;

public class GearUI : MonoBehaviour {
	
	public GameObject sourceGO;
	public Text gearName;
	public Text gearCarrySpaceNeeded;
	
	public void SetGameObject (GameObject go) {
		sourceGO = go;
	}
	
	public void SetTakesSpace (int units)
	{
		gearCarrySpaceNeeded.text = "SIZE: " + units;
	}
	
	public void SetGearName (string tex)
	{	
		gearName.text = tex;
	}
	
	public void ActionOne () 
	{
	}
	
	public void ActionTwo ()
	{
	}
	
	public void ActionThree ()
	{
	}
}
