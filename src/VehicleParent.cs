/*
 * Holds a car's brake, emergency brake and reversing inputs and its Motor.
 */
using UnityEngine;

public class VehicleParent : MonoBehaviour {
	public float brakeInput;
	public float ebrakeInput;
	public bool reversing;
	public Motor engine;

	public void SetEbrake (float f) {
		ebrakeInput = f;
	}
}
