/*
 * Drives a wheel-collider car from on-screen pads: FixedUpdate turns the brake and gas pads into
 * brake and motor torque on all four wheels and ramps the front steer angle, while Update uses the
 * connect pad to hitch or unhitch the trailer through Guide. Crashed, LostObject, OutOfTime and
 * Clear, called from collisions here and from Trailer, Cargo and Game, latch flags that cut gas
 * until the scene reloads; Crashed and LostObject also report to Game. maxTorque is static, so
 * GameplayMenu's boost changes it for the car.
 */
using UnityEngine;

public class Car : MonoBehaviour
{   
   public WheelCollider frontRight;
   public WheelCollider frontLeft;
   public WheelCollider backRight;
   public WheelCollider backLeft;

   public float maxAngle;
   /// <summary>
   /// Reset to 14000 in Start; GameplayMenu raises it while boosting and restores 14000 four
   /// seconds later.
   /// </summary>
   public static float maxTorque;
   public int brakeTorque;
   float wheelAngle;
   public float turnSpeed;
   bool lostObj;
   bool crashed;
   bool outOfTime;
   bool clear;
   
   Game gameScript;
   
   Joystick joySteer;
   Joystick joySteerLeft;
   Joystick joySteerRight;
   Joystick joyGas;
   Joystick joyBrake;
   Joystick joyConnect;
   
   /// <summary>
   /// Sampled only while the brake pad is up, so during braking it keeps the speed from the moment
   /// the pad was pressed.
   /// </summary>
   int carSpeed;
   
   bool connectPhase;
   void Start () 
   {
   		maxTorque = 14000f;
   		rigidbody.centerOfMass = new Vector3(0, -0.05f, 0);
   		gameScript = GameObject.FindGameObjectWithTag("game").GetComponent<Game>();
   		
   		joyBrake = GameObject.Find("Brake Pad").GetComponent<Joystick>();
		joyGas = GameObject.Find("Gas Pad").GetComponent<Joystick>();
		joyConnect = GameObject.Find("Connect Pad").GetComponent<Joystick>();
		joySteerLeft = GameObject.Find("SteerLeft").GetComponent<Joystick>();
		joySteerRight = GameObject.Find("SteerRight").GetComponent<Joystick>();
   
   }
	
	void FixedUpdate () 
	{
		//------------------------------------- BREAK
		if(joyBrake.tapCount == 0)
		{
			// The cast binds to the magnitude alone, so 2.7 m/s gives 20 and anything under 1 m/s
			// gives 0.
			carSpeed = (int) rigidbody.velocity.magnitude * 10;
		}
		
		if(joyBrake.tapCount >0 || clear) // if brake button is pressed
		{
			// carSpeed is an int, so this is a nonzero test: if the car was moving when braking
			// began, all wheels brake; if it was at rest, the brake is released and negative motor
			// torque drives it in reverse. clear also lands here, stopping the car once the level
			// is won.
			if(carSpeed > 0.01f|| carSpeed < -0.01f)
			{
			    backLeft.brakeTorque = brakeTorque;
				backRight.brakeTorque = brakeTorque;
				frontLeft.brakeTorque = brakeTorque;
				frontRight.brakeTorque = brakeTorque;
				
				backLeft.motorTorque = 0;
				backRight.motorTorque = 0;
				frontLeft.motorTorque = 0;
				frontRight.motorTorque = 0;
			}
			else
			{
				
				backRight.brakeTorque = 0;
				backLeft.brakeTorque = 0;
				frontRight.brakeTorque = 0;
				frontLeft.brakeTorque = 0;
				
				
				// Torque is scaled by the fixed step, so with a 0.02 s step 14000 becomes 280 per
				// wheel.
				backRight.motorTorque = maxTorque*-1*Time.deltaTime;
				backLeft.motorTorque = maxTorque*-1*Time.deltaTime;
				frontRight.motorTorque = maxTorque*-1*Time.deltaTime;
				frontLeft.motorTorque = maxTorque*-1*Time.deltaTime;	
			}
		}
		else//brake off
		{
			
			backRight.brakeTorque = 0;
			backLeft.brakeTorque = 0;
			frontRight.brakeTorque = 0;
			frontLeft.brakeTorque = 0;
			
			
			// Any latched flag cuts drive, leaving the car to roll with zero brake and motor
			// torque.
			if(joyGas.tapCount >0 && !crashed && !lostObj && !outOfTime && !clear)
			{
				backRight.motorTorque = maxTorque*1*Time.deltaTime;
				backLeft.motorTorque = maxTorque*1*Time.deltaTime;
				frontRight.motorTorque = maxTorque*1*Time.deltaTime;
				frontLeft.motorTorque = maxTorque*1*Time.deltaTime;
			}
			else
			{
				
				backRight.motorTorque = 0;
				backLeft.motorTorque = 0;

				frontLeft.motorTorque = 0;
				frontRight.motorTorque = 0;
				
			}
		}
		
		//---------------------  STEERING
		
		if(joySteerLeft.tapCount > 0 || joySteerRight.tapCount >0)
		{
			// Both pads held apply both adjustments in one step, so they cancel out.
			if(joySteerLeft.tapCount > 0)
			{
				// The limit is checked before the step, so the angle can pass -maxAngle by one
				// step for a frame before the else branch pins it.
				if(wheelAngle > -maxAngle )
				{
					wheelAngle -= turnSpeed * Time.deltaTime;
				}
				else
				{
					wheelAngle = -maxAngle;
				}
			}
			if(joySteerRight.tapCount>0)
			{
				if(wheelAngle < maxAngle )
				{
					wheelAngle += turnSpeed * Time.deltaTime;
				}
				else
				{
					wheelAngle = maxAngle;
				}
				
			}
			frontRight.steerAngle = wheelAngle;
			frontLeft.steerAngle = wheelAngle;
		}
		else
		{
			// With no steering input the angle eases back toward zero at turnSpeed; the clamp
			// stops it at zero instead of crossing over, e.g. 0.5 minus a 1.2 step gives 0.
			if(wheelAngle != 0)
			{
				if(wheelAngle > 0)
				{
					wheelAngle -= turnSpeed * Time.deltaTime;
					wheelAngle = Mathf.Clamp(wheelAngle, 0, maxAngle);
				}
				else if(wheelAngle < 0)
				{
					wheelAngle += turnSpeed * Time.deltaTime;
					wheelAngle = Mathf.Clamp(wheelAngle, -maxAngle, 0);
				}
				frontRight.steerAngle = wheelAngle;
				frontLeft.steerAngle = wheelAngle;
			}
		}
	}
	
	void Update()
	{
		// connectPhase is an edge latch: a held pad acts once and must be released before the next
		// hitch or unhitch.
		if(joyConnect.tapCount >0)
		{
			if(!connectPhase)
			{
				GameObject trailer = GameObject.FindGameObjectWithTag("guide");
	   			GameObject hook = GameObject.FindGameObjectWithTag("hook");
	   			float dist = Vector3.Distance(trailer.transform.position, hook.transform.position);
	   			// The guide must be within 0.3 units of the hook; a kinematic guide counts as
	   			// already hitched, so the same pad toggles between DisconnectTrailer and
	   			// MakeConnection.
	   			if(dist<0.3f)
	   			{
	   				if(trailer.rigidbody.isKinematic)
	   				{
	   					trailer.GetComponent<Guide>().DisconnectTrailer();
					}
	  				else
  					{	
		   				trailer.GetComponent<Guide>().MakeConnection();
	   				}
	   			}
	   			connectPhase = true;
   			}
   		}
		else
		{
			connectPhase = false;
		}
	}
	void OnCollisionEnter(Collision col)
	{
		string tag = col.gameObject.tag;
		
		// Obstacle tags that end the run; Trailer checks its own, slightly different list.
		if(tag == "cone" || tag == "baricade" || tag == "fence" || tag == "pole" || tag == "wall" ||tag == "block" || tag == "pipe")
		{
			Crashed();
		}
	}
	
	public void Crashed()
	{
		crashed = true;
		gameScript.Crashed();
	}
	public void LostObject()
	{
		lostObj = true;
		gameScript.CargoLost();
	}
	public void OutOfTime()
	{
		outOfTime = true;
	}
	
	public void Clear()
	{
		clear = true;
	}
}
