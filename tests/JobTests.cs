/*
 * Checks brake lights, health bar, respawn, enemy destruction and the player's blast. xUnit makes
 * a new instance for each test, so the field gives each test its own scene and manager.
 * GameObject.all, engine time and UserPrefs are static, so objects from earlier tests stay listed
 * and keep updating in later runs.
 */
using UnityEngine;
using Xunit;

public class JobTests {
	GameplayManager manager = Program.Scene ();

	/// <summary>
	/// Builds a car that reports to this test's manager and returns its component of type T.
	/// </summary>
	T Car<T> (bool isEnemy) => Program.Car (isEnemy, manager).GetComponent<T> ();

	[Fact]
	public void BrakeLights () {
		var car = Car<VehicleParent> (false);
		foreach (bool on in new[] { true, false }) {
			car.reversing = on;
			Engine.Run (0.1f);
			Assert.Equal (on, car.GetComponent<CarLights> ().BrakeLights.activeInHierarchy);
		}
	}

	[Fact]
	public void HealthBar () {
		var enemy = Car<EnemyEventHandler> (true);
		// The first run lets Start run before any health value is set.
		Engine.Run (0.1f);
		// Health 0.25 should show as 0.25, while 2 should show as 1, since the shown value is
		// capped at 1.
		foreach (var (health, shown) in new[] { (0.25f, 0.25f), (2, 1) }) {
			enemy.health = health;
			Engine.Run (0.1f);
			Assert.Equal (shown, enemy.engine.health);
			Assert.Equal (shown, enemy.healthBar.transform.localScale.x);
		}
	}

	[Fact]
	public void Respawn () {
		var car = Car<VehicleParent> (true);
		// Sets both the respawn position and the rotation's forward direction to (5, 1, 5).
		UserPrefs.respawnPosition = UserPrefs.respawnRotation.forward = new Vector3 (5, 1, 5);
		// After a Ground trigger, the rotation should reset at once and the emergency brake should
		// stay 0.
		car.gameObject.SendMessage ("OnTriggerEnter", new GameObject { tag = "Ground" }.AddComponent<BoxCollider> ());
		Assert.Equal (UserPrefs.respawnRotation, car.transform.rotation);
		Assert.Equal (0, car.ebrakeInput);
		// After a Crash trigger, the emergency brake should be 1 at once, then back to 0 with the
		// car at the respawn position after one second.
		car.gameObject.SendMessage ("OnTriggerEnter", new GameObject { tag = "Crash" }.AddComponent<BoxCollider> ());
		Assert.Equal (1, car.ebrakeInput);
		Engine.Run (1);
		Assert.Equal (UserPrefs.respawnPosition, car.transform.position);
		Assert.Equal (0, car.ebrakeInput);
	}

	[Fact]
	public void EnemyDestroyed () {
		var enemy = Car<EnemyEventHandler> (true);
		Engine.Run (0.1f);
		enemy.health = 0;
		// A little over five seconds, so steps delayed up to that point have run before the
		// checks.
		Engine.Run (5.2f);
		Assert.Equal (1, manager.enemiesDestroyed);
		Assert.False (enemy.mapTarget.activeInHierarchy);
		Assert.True (enemy.GetComponent<CarBlast> ().Fire.activeInHierarchy);
		Assert.Equal ("EnemyParts", enemy.transform.parent.gameObject.name);
		// GetComponentsInChildren here walks every descendant, inactive ones included, so every
		// script under the enemy must be disabled.
		Assert.DoesNotContain (enemy.GetComponentsInChildren<MonoBehaviour> (), s => s.enabled);
	}

	[Fact]
	public void PlayerBlast () {
		var blast = Car<CarBlast> (false);
		blast.enabled = true;
		// About ten frames, so the blast's Start and first updates run before its parts are
		// checked.
		Engine.Run (0.2f);
		Assert.Equal ("PlayerParts", blast.DetachableObjects[0].transform.parent.gameObject.name);
		Engine.Run (5);
		Assert.False (blast.gameObject.activeInHierarchy);
	}
}
