/*
 * Marks the car as parked in Game each frame by counting carsensor objects inside this object's
 * collider bounds and checking the car's speed; with no object tagged car, Game's flag is left
 * unchanged.
 */
using UnityEngine;

public class CarParkingSpot : MonoBehaviour 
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
		GameObject car = GameObject.FindGameObjectWithTag("car");
   		// Unity's bool check counts a destroyed car as missing.
   		if(car)
   		{
   			Bounds garageBounds = gameObject.collider.bounds;
   			GameObject [] sensors = GameObject.FindGameObjectsWithTag("carsensor");
   			foreach (GameObject sensor in sensors)
   			{
   				if(garageBounds.Contains(sensor.transform.position))
   				{
   					counter++;
   				}
   			}
   			// Four sensors must be inside and the car must be under 0.5 km/h, about 0.14 m/s.
   			if(counter >= 4)
   			{
   				float speed = car.rigidbody.velocity.magnitude * 3.6f; // multiplying with 3.6 to do a calculation in kilometer per hour
   				if(speed < 0.5f)
   				{
   					gameScript.carParked = true;
   				}
   				else
   				{
   					gameScript.carParked = false;
   				}
   			}
   			else
   			{
   				gameScript.carParked = false;
   			}
   		}
	}
}
