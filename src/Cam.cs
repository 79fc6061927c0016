using UnityEngine;

/// <summary>
/// The race camera: it stays behind and above its target and looks at it.
/// </summary>
public class Cam : MonoBehaviour
{
	public float distance = 8f;
	public float height = 3f;

	private Transform target;

	public void SetTarget(Transform target)
	{
		this.target = target;
	}

	void LateUpdate()
	{
		transform.position = target.position - target.forward * distance + Vector3.up * height;
		transform.LookAt(target);
	}
}
