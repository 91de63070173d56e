/*
 * Builds a small scene and drives one player car and one enemy car through a scripted run,
 * printing five numbered lines of state. Scene adds a camera, a SoundManager whose explosion field
 * gets an AudioSource on the same object, and a GameplayManager. Car assembles one vehicle from
 * components and child objects. Enemies also get a health bar and a map target. Main changes
 * inputs and fields between Engine.Run calls, because scripts only react during the frames that
 * Run plays.
 */
using System;
using UnityEngine;

public static class Program {
	public static GameplayManager Scene () {
		new GameObject ().AddComponent<Camera> ().transform.position = new Vector3 (0, 10, -10);
		GameObject sound = new GameObject ();
		// AddComponent runs Awake at once, so SoundManager.Instance is set here, before explosion
		// is assigned on the same line; a PlayExplosionSound call before that assignment would
		// find no source.
		sound.AddComponent<SoundManager> ().explosion = sound.AddComponent<AudioSource> ();
		return new GameObject ().AddComponent<GameplayManager> ();
	}

	/// <summary>
	/// The child is parented to the given object, so its activeInHierarchy is false whenever the
	/// parent is inactive, whatever its own flag says.
	/// </summary>
	static GameObject Child (GameObject parent, bool active = true) {
		GameObject child = new GameObject ();
		child.transform.parent = parent.transform;
		child.SetActive (active);
		return child;
	}

	public static GameObject Car (bool isEnemy, GameplayManager manager) {
		GameObject car = new GameObject ();
		car.AddComponent<Rigidbody> ();
		car.AddComponent<VehicleDamage> ().isEnemy = isEnemy;
		car.AddComponent<VehicleParent> ().engine = car.AddComponent<Motor> ();
		car.AddComponent<CarLights> ().BrakeLights = Child (car, false);
		CarBlast blast = car.AddComponent<CarBlast> ();
		blast.enabled = false;
		blast.Fire = Child (car, false);
		blast.Smoke = Child (car);
		blast.DetachableObjects = new[] { Child (car), Child (car) };
		if (isEnemy) {
			EnemyEventHandler handler = car.AddComponent<EnemyEventHandler> ();
			handler.healthGameobject = Child (car);
			handler.healthBar = Child (handler.healthGameobject);
			// The map target is a separate child of the car, not part of the health bar.
			handler.SetManagerAndMapTarget (manager, Child (car));
		}
		return car;
	}

	static void Main () {
		GameplayManager manager = Scene ();
		GameObject player = Car (false, manager), enemy = Car (true, manager);
		VehicleParent vp = player.GetComponent<VehicleParent> ();
		EnemyEventHandler handler = enemy.GetComponent<EnemyEventHandler> ();
		UserPrefs.respawnPosition = new Vector3 (0, 1, 50);
		vp.brakeInput = 1;
		// Run ends at time + seconds - 0.01 and steps 0.02 per frame, so from time 0 a 0.1 s run
		// plays about five frames, at 0, 0.02, 0.04, 0.06 and 0.08.
		Engine.Run (0.1f);
		Console.Write ("1. brake lights " + vp.GetComponent<CarLights> ().BrakeLights.activeInHierarchy);
		vp.brakeInput = 0;
		Engine.Run (0.1f);
		Console.WriteLine (", then " + vp.GetComponent<CarLights> ().BrakeLights.activeInHierarchy);
		handler.health = 0.4f;
		Engine.Run (0.1f);
		Console.WriteLine ($"2. bar scale {handler.healthBar.transform.localScale}, facing {handler.healthGameobject.transform.rotation.forward}");
		// SendMessage calls OnTriggerEnter on every MonoBehaviour of the enemy, passing a collider
		// whose object is tagged Crash.
		enemy.SendMessage ("OnTriggerEnter", new GameObject { tag = "Crash" }.AddComponent<BoxCollider> ());
		Engine.Run (1);
		Console.WriteLine ("3. enemy at " + enemy.transform.position);
		handler.health = 0;
		player.GetComponent<CarBlast> ().enabled = true;
		Engine.Run (0.2f);
		Console.WriteLine ($"4. destroyed {manager.enemiesDestroyed}, under {enemy.transform.parent.gameObject.name}, {player.transform.parent.gameObject.name}");
		// Five more seconds let actions queued by Destroy, Invoke or WaitForSeconds run before the
		// activity check.
		Engine.Run (5);
		Console.WriteLine ($"5. player's wreck {player.activeInHierarchy}, enemy's {enemy.activeInHierarchy}");
	}
}
