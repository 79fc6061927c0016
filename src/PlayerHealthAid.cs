using UnityEngine;

public class PlayerHealthAid : MonoBehaviour
{
}
