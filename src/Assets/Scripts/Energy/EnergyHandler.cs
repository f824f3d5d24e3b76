/*
 * Declares a component with no fields or behavior yet.
 */
using UnityEngine;

public class EnergyHandler : MonoBehaviour
{


}
