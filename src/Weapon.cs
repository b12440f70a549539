using System.Collections.Generic;
using UnityEngine;

public class Weapon : MonoBehaviour
{
    [field: SerializeField] public Collider WeaponCollider { get; private set; }
    [field: SerializeField] public TargetHandler WeaponTargetHandler { get; private set; }

    public Target closest { get; private set; }
    void Start()
    {
        WeaponCollider.enabled = true;
    }

    /// <summary>
    /// Whichever target entered the trigger most recently becomes closest.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        Target target = other.GetComponent<Target>();

        if (target != null)
        {
            closest = target;
        }
    }
    private void OnTriggerStay(Collider other)
    {
        Target target = other.GetComponent<Target>();
        if (target != null)
        {
            // Each target is compared with the closest so far, so the nearest to the weapon is kept.
            for (int i = 0; i < WeaponTargetHandler.Targets.Count; i++)
            {
                if (closest == null || Vector3.Distance(WeaponTargetHandler.Targets[i].selfTransform.position, transform.position) < Vector3.Distance(closest.selfTransform.position, transform.position))
                {
                    closest = WeaponTargetHandler.Targets[i];

                }
            }

        }
    }
    public void TargetKill()
    {
        if(closest != null)
        {
            // Removed from the list at once so it is not picked again during the one-second delay
            // before it is destroyed.
            WeaponTargetHandler.Targets.Remove(closest);
            Destroy(closest.gameObject, 1);
        }
    }

}
