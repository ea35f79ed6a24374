/*
 * Lowers the cargo's center of mass and reports lost cargo to Car when it touches anything but the
 * trailer or a crate.
 */
using UnityEngine;

public class Cargo : MonoBehaviour 
{
	Car carScript;
	void Awake()
	{
		gameObject.rigidbody.centerOfMass = new Vector3(0f, -0.35f, 0f);
		carScript = GameObject.FindGameObjectWithTag("car").GetComponent<Car>();
	}
	
	void OnCollisionEnter(Collision col)
	{
		string tag = col.gameObject.tag;
		if(tag != "trailer" && tag != "crate")
		{
			AndroidGoogleAdsExample.isfullScreenAdShow = true;
			carScript.LostObject();
		}
	}
}
