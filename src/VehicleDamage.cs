/*
 * Only records whether the vehicle belongs to an enemy; Car sets it.
 */
using UnityEngine;

public class VehicleDamage : MonoBehaviour {
	public bool isEnemy;
}
