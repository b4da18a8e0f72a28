using UnityEngine;

/// <summary>
/// Spins the object around RotationAxis.
/// </summary>
public class Rotate : MonoBehaviour {

    // Specify the axis to rotate
    public Vector3 RotationAxis = Vector3.up;
    /// <summary>
    /// Degrees per second.
    /// </summary>
    public float RotationSpeed = 90f;

    void Update()
    {
        // Turn the GameObject
        transform.Rotate(RotationAxis, RotationSpeed * Time.deltaTime);
    }
}
