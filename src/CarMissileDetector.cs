/*
 * Picks a target for the linked CarMissile. The first Vehicle-tagged collider whose IsTargetted
 * flag is clear becomes the missile's target and gets flagged. TurnOffIsTargetted clears that flag
 * again, and CarMissile calls it when it deactivates without a hit.
 */
using UnityEngine;

public class CarMissileDetector : MonoBehaviour {

    public CarMissile m_CarMissile;
    public Collider myCollider;

    private Transform targetTransform;

    private void OnTriggerEnter(Collider other)
    {
        if(other.CompareTag("Vehicle"))
        {
            if(!other.transform.GetComponent<IsTargetted>().isTargetted)
            {
                targetTransform = other.transform;
                m_CarMissile.target = other.transform;
                other.transform.GetComponent<IsTargetted>().isTargetted = true;
                // Switching its own trigger off stops later vehicles from replacing the chosen
                // target.
                myCollider.enabled = false;
            }
        }
    }

    public void TurnOffIsTargetted()
    {
        // Does nothing if no target was ever chosen.
        if (targetTransform != null)
        {
            targetTransform.GetComponent<IsTargetted>().isTargetted = false;
        }
    }
}
