/*
 * Places and spins a wheel mesh to match its WheelCollider each frame.
 */
using UnityEngine;

public class Wheel : MonoBehaviour 
{
	public WheelCollider wCollider;
	float wheelRotation;
	
	void Awake()
	{
		wheelRotation = 0;
	}
	
	void Update () 
	{	
		RaycastHit hit;
		Vector3 wheelPos;
		
		// The ray reaches radius plus suspension travel; on a hit the wheel center sits one radius
		// above the ground, otherwise it hangs at full suspension.
		if(Physics.Raycast(wCollider.transform.position, -wCollider.transform.up, out hit, wCollider.radius + wCollider.suspensionDistance))
		{
			wheelPos = hit.point + wCollider.transform.up * wCollider.radius;	
		}
		else
		{
			wheelPos = wCollider.transform.position - wCollider.transform.up * wCollider.suspensionDistance;
		}
		transform.position = wheelPos;
		transform.rotation = wCollider.transform.rotation * Quaternion.Euler(wheelRotation, wCollider.steerAngle,0);
		// rpm times 6 gives degrees per second, since 360 / 60 = 6.
		wheelRotation += wCollider.rpm * 6 * Time.deltaTime;
	}
}
