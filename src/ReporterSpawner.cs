using UnityEngine;

/// <summary>
/// Removes its own game object as soon as it wakes.
/// </summary>
public class ReporterSpawner : MonoBehaviour
{
    void Awake()
    {
        // Destroying during Awake removes this object before it ever updates.
        Destroy(gameObject);
    }
}
