/*
 * Declares a component class with no members.
 */
using UnityEngine;

public class SaveLoadGearRemaining : MonoBehaviour {
}
