/*
 * Tracks Target components as their colliders enter and leave this object's trigger, and keeps one
 * of them as the lock-on. SelectTarget locks the first listed target, and leaving range clears the
 * lock.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the targets inside the player's lock-on range (a sphere trigger) and the one locked on.
/// </summary>
public class TargetHandler : MonoBehaviour
{
    public List<Target> Targets = new();

    public Target CurrentTarget { get; private set; }

    private void OnTriggerEnter(Collider other)
    {
        Target target = other.GetComponent<Target>();

        // Colliders without a Target are ignored.
        if (target != null)
        {
            Targets.Add(target);
        }
    }

    private void OnTriggerExit(Collider other)
    {
        Target target = other.GetComponent<Target>();

        Targets.Remove(target);

        if (CurrentTarget == target)
        {
            CurrentTarget = null;
        }
    }

    public bool SelectTarget()
    {
        if (Targets.Count == 0)
        {
            return false;
        }

        // Index 0 is the earliest-entered target still in range, not the nearest.
        CurrentTarget = Targets[0];
        return true;
    }

    public void DeselectTarget()
    {
        CurrentTarget = null;
    }
}
