/*
 * Exposes a fixed version label and the version number at which stored scores must be reset.
 */
using UnityEngine;

public class Version : MonoBehaviour {

 	private string versiontext = "ALPHA UPDATE 63";
	private int mustresetscoreinversion = 62;
	
	public int GetVersionWhereScoreMustBeReseted () {
		return mustresetscoreinversion;
	}
	
	public string GetVersionText () {
		return versiontext;
	}
}
