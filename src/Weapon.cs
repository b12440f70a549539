/*
 * Tracks which Target touching the weapon trigger is nearest and removes it on TargetKill. The
 * trigger callbacks update closest; TargetKill takes that target out of the handler's Targets and
 * destroys its object after one second.
 */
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

    private void OnTriggerEnter(Collider other)
    {
        Target target = other.GetComponent<Target>();

        if (target != null)
        {
            // On entry, closest is set for any Target, whether or not it is listed.
            closest = target;
        }
    }
    private void OnTriggerStay(Collider other)
    {
        Target target = other.GetComponent<Target>();
        if (target != null)
        {
            // A listed target in the trigger replaces a killed or farther closest.
            if (WeaponTargetHandler.Targets.Contains(target) && (!WeaponTargetHandler.Targets.Contains(closest) || Vector3.Distance(target.selfTransform.position, transform.position) < Vector3.Distance(closest.selfTransform.position, transform.position)))
            {
                closest = target;

            }

        }
    }
    public void TargetKill()
    {
        if(closest != null)
        {
            WeaponTargetHandler.Targets.Remove(closest);
            // closest still holds this target afterwards, so the trigger-stay check treats it as
            // unlisted and replaces it.
            Destroy(closest.gameObject, 1);
        }
    }

}
