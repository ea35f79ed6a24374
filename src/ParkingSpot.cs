/*
 * Checks each frame whether the trailer is parked by counting sensor objects inside this
 * collider's bounds, and loads the Ending scene as soon as Game's trailerParked flag is true,
 * whichever script set it.
 */
using UnityEngine;

public class ParkingSpot : MonoBehaviour 
{
	bool parked;
	
	Game gameScript;
	
	void Start () 
	{
		gameScript = GameObject.FindGameObjectWithTag("game").GetComponent<Game>();
	}
	
	void Update()
	{
		int counter = 0;
		GameObject trailer = GameObject.FindGameObjectWithTag("trailer");
   		if(trailer)
   		{
   			Bounds garageBounds = gameObject.collider.bounds;
   			GameObject [] sensors = GameObject.FindGameObjectsWithTag("sensor");
   			foreach (GameObject sensor in sensors)
   			{
   				if(garageBounds.Contains(sensor.transform.position))
   				{
   					counter++;
   				}
   			}
   			// Five sensors must be inside and the trailer under 0.5 km/h, about 0.14 m/s.
   			if(counter >= 5)
   			{
   				float speed = trailer.rigidbody.velocity.magnitude * 3.6f; // multiplying with 3.6 to do a calculation in kilometer per hour
   				if(speed < 0.5f)
   				{
   					gameScript.trailerParked = true;
   				}
   				else
   				{
   					gameScript.trailerParked = false;
   				}
   			}
   			else
   			{
   				gameScript.trailerParked = false;
   			}
   		}
   		if(gameScript.trailerParked)
   		{
   			Application.LoadLevel("Ending");
   		}
	}
}
