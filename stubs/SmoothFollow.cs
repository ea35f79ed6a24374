// Replacement for the engine's standard-asset follow camera (written here from its callers): each
// LateUpdate its object moves, damped, toward the point distance behind and height above the target.
using UnityEngine;

public class SmoothFollow : MonoBehaviour
{
	public Transform target;
	public float distance = 10;
	public float height = 5;
	public float damping = 2;

	void LateUpdate()
	{
		if (!target)
		{
			return;
		}
		Vector3 wanted = target.position - target.forward * distance + Vector3.up * height;
		transform.position = Vector3.Lerp(transform.position, wanted, damping * Time.deltaTime);
	}
}
