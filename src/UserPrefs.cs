/*
 * Shared static respawn position and rotation that persist between runs and tests.
 */
using UnityEngine;

public static class UserPrefs {
	public static Vector3 respawnPosition;
	public static Quaternion respawnRotation;
}
