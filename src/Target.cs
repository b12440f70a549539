using UnityEngine;

/// <summary>
/// Marks an object that the player can lock on to and the weapon can kill.
/// </summary>
public class Target : MonoBehaviour
{
    public Transform selfTransform => transform;
}
