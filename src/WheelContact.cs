using UnityEngine;

/// <summary>
/// Per-wheel ground contact data, filled by the suspension each physics step.
/// </summary>
public class WheelContact  {
    public bool grounded;           // is wheel touching ground
    public Collider col;     // object being contacted
    public Vector3 point;        // contact point
    public Vector3 normal;    // contact normal
    public Vector3 relativeVelocity;    // velocity of hit object relative to the suspension.
    /// <summary>
    /// Distance is the suspension compression, not the distance to the ground.
    /// </summary>
    public float distance;          // suspension compression 
    public float surfaceFriction;     // surface friction
    public int surfaceType;         // surface type 
}
