using UnityEngine;

/// <summary>
/// Attached to a GameObject, this component defines no behaviour beyond an empty Start.
/// </summary>
public class MuzzleFlashAnimate : MonoBehaviour {
    // Use this for initialization
    void Start () {
        
    }
}
