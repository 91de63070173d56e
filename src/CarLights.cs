/*
 * Switches the brake lights on while the vehicle brakes, handbrakes or reverses, and off
 * otherwise.
 */
using UnityEngine;

public class CarLights : MonoBehaviour {
	public GameObject BrakeLights;

    VehicleParent vp;

    void Start()
    {
        vp = GetComponent<VehicleParent>();
    }

    void LateUpdate () {

        if (vp == null)
            return;

		if (vp.brakeInput > 0 || vp.ebrakeInput > 0 || vp.reversing) {
			// Checks the current state first so SetActive runs only on a change.
			if (!BrakeLights.activeInHierarchy)
				BrakeLights.SetActive(true);
		}
		else
		{
			if (BrakeLights.activeInHierarchy)
				BrakeLights.SetActive(false);
		}

	
	}
}
