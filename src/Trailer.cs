/*
 * Reports a crash to Car when the trailer hits an obstacle-tagged object, which also stops Game's
 * clock.
 */
using UnityEngine;

public class Trailer : MonoBehaviour 
{
	Car carScript;
	void Awake()
	{
		carScript = GameObject.FindGameObjectWithTag("car").GetComponent<Car>();
	}
	
	void OnCollisionEnter(Collision col)
	{
		string tag = col.gameObject.tag;
		if(tag == "cone" || tag == "baricade" || tag == "fence" || tag == "pole" || tag == "garadge" || tag == "block" || tag == "pipe")
		{
			carScript.Crashed();
		}
	}
}
