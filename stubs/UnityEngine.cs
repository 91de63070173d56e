// A plain stand-in for the Unity engine: only what the scripts call. Engine.Run plays frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public static class Engine {
	static float time;
	static List<(float at, Action act)> due = new ();

	internal static void At (float delay, Action act) { due.Add ((time + delay, act)); }

	static List<MonoBehaviour> Live () => GameObject.all.SelectMany (g => g.components.OfType<MonoBehaviour> ()).Where (b => b.enabled && b.gameObject.activeInHierarchy).ToList ();

	public static void Run (float seconds) {
		for (float end = time + seconds - 0.01f; time < end;) {
			Live ().ForEach (b => { if (!b.started) b.Call ("Start"); b.started = true; });
			Live ().ForEach (b => b.Call ("Update"));
			Live ().ForEach (b => b.Call ("LateUpdate"));
			time += 0.02f;
			foreach (var d in due.Where (d => d.at <= time + 0.001f).ToList ()) {
				due.Remove (d);
				d.act ();
			}
		}
	}
}

public class GameObject {
	internal static List<GameObject> all = new ();
	internal List<Component> components = new ();
	bool active = true;
	public string name, tag = "";
	public Transform transform;

	public GameObject () {
		transform = new Transform { gameObject = this };
		all.Add (this);
	}

	public bool activeInHierarchy => active && (transform.parent?.gameObject.activeInHierarchy ?? true);
	/// <summary>
	/// Unlike Unity, which calls OnEnable or OnDisable on the object's scripts, this stub only
	/// stores the flag.
	/// </summary>
	public void SetActive (bool value) { active = value; }

	public T AddComponent<T> () where T : Component, new () {
		T c = new T { gameObject = this };
		components.Add (c);
		(c as MonoBehaviour)?.Call ("Awake");
		return c;
	}

	public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();

	public void SendMessage (string name, object value) { foreach (var b in components.OfType<MonoBehaviour> ()) b.Call (name, value); }
}

public class Component {
	public GameObject gameObject;
	/// <summary>
	/// Unlike Unity, which removes the object after the delay, this stub only deactivates it, and
	/// it stays in the object list.
	/// </summary>
	public static void Destroy (GameObject obj, float t) { Engine.At (t, () => obj.SetActive (false)); }
	public Transform transform => gameObject.transform;
	public T GetComponent<T> () => gameObject.GetComponent<T> ();

	public T[] GetComponentsInChildren<T> () {
		return gameObject.components.OfType<T> ().Concat (GameObject.all.Where (g => g.transform.parent == transform).SelectMany (g => g.transform.GetComponentsInChildren<T> ())).ToArray ();
	}
}

public class MonoBehaviour : Component {
	bool on = true;
	internal bool started;

	public bool enabled {
		get => on;
		set { bool was = on; on = value; if (value && !was) Call ("OnEnable"); }
	}

	internal void Call (string name, params object[] args) {
		GetType ().GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (this, args);
	}

	public void Invoke (string name, float delay) { Engine.At (delay, () => Call (name)); }

	public void StartCoroutine (IEnumerator routine) {
		if (routine.MoveNext ())
			Engine.At ((routine.Current as WaitForSeconds)?.seconds ?? 0, () => StartCoroutine (routine));
	}
}

public class Transform : Component {
	public Transform parent;
	public Vector3 position, localScale = new Vector3 (1, 1, 1);
	public Quaternion rotation;
	public void LookAt (Transform target) { rotation = new Quaternion { forward = target.position - position }; }
}

public struct Vector3 (float x, float y, float z) {
	public float x = x, y = y, z = z;
	public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
	public override string ToString () => $"({x}, {y}, {z})";
}

public struct Quaternion { // only the direction it faces
	public Vector3 forward;
}

public class Collider : Component {}
public class BoxCollider : Collider {}

public class Camera : Component {
	public static Camera main;
	public Camera () { main = this; }
}

public class AudioSource : Component {
	public bool isPlaying;
	public void Play () { isPlaying = true; }
}

public enum ForceMode { Impulse }

public class Rigidbody : Component {
	public float drag;
	/// <summary>
	/// Empty here, unlike Unity, which pushes the body away from the position.
	/// </summary>
	public void AddExplosionForce (float force, Vector3 position, float radius, float upwards, ForceMode mode) {}
}

public class WaitForSeconds (float seconds) {
	public float seconds = seconds;
}

public class RangeAttribute : Attribute {
	public RangeAttribute (float min, float max) {}
}

public static class Mathf {
	public static float Clamp01 (float value) => Math.Clamp (value, 0, 1);
}
