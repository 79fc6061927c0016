/*
 * Each time this object is enabled, it moves to the end of its siblings, so the UI draws it above
 * them.
 */
using UnityEngine;

public class LastSibling : MonoBehaviour
{

    void OnEnable()
    {
        transform.SetAsLastSibling();
    }

}
