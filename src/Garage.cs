using UnityEngine;
// this script is for making collider as a garage or parking spot.
public class Garage : MonoBehaviour 
{
	public bool parkCar;
	public bool parkTrailer;
	Game gameScript;
	void Start () 
	{
		gameScript = GameObject.FindGameObjectWithTag("game").GetComponent<Game>();
		
		// this is to give preference to car if a single collider is set as both trailer and car parking.
		if(parkCar){parkTrailer = false;}
	}
	
	void Update()
	{
		// parking function for car
		if(parkCar) // if trigger is set to park car
		{
			int counter = 0;
			GameObject car = GameObject.FindGameObjectWithTag("car");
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
				// The car needs 4 sensors inside the bay and the trailer needs 5, each while
				// moving under 0.5 km/h.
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
		
		// Parking fucntion for trailor
		if(parkTrailer)
		{
			int counter = 0;
			GameObject trailer = GameObject.FindGameObjectWithTag("trailer");
			if(trailer)
			{
				Bounds garageBounds = gameObject.collider.bounds;
				// Trailer sensors use the "sensor" tag and car sensors use "carsensor"; every
				// tagged sensor in the scene is counted.
				GameObject [] sensors = GameObject.FindGameObjectsWithTag("sensor");
				foreach (GameObject sensor in sensors)
				{
					if(garageBounds.Contains(sensor.transform.position))
					{
						counter++;
					}
				}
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
		}
	}
}
