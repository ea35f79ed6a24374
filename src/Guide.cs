/*
 * Hitches the trailer to the hook: MakeConnection makes it kinematic and FixedUpdate slides it
 * from its start to the hook, then parents it; DisconnectTrailer frees it. Update mirrors the
 * kinematic state into Game.connected, and Car uses the same state as its hitched test.
 */
using UnityEngine;

public class Guide : MonoBehaviour
{
	public float connectSpeed;
	Vector3 startPos;
	Vector3 hookPos;
	float timer;
	bool connect;
	GameObject hookObj;
	
	 Game gameScript;
	
	public static bool isTrailerMessage;
	void Start () 
	{
		isTrailerMessage = true;
		gameScript = GameObject.FindGameObjectWithTag("game").GetComponent<Game>();
	}
	void Update()
	{
		if(gameObject.rigidbody.isKinematic)
		{
			gameScript.connected = true;
		}
		else
		{
			gameScript.connected = false;
		}
	}
	void FixedUpdate () 
	{
		ConnectTrailer();	
	}
	public void MakeConnection()
	{
		rigidbody.isKinematic = true;
		startPos = transform.position;
		hookObj = GameObject.FindGameObjectWithTag("hook");
		hookPos = hookObj.transform.position;
		isTrailerMessage = false;
		connect = true;
	}
	
	public void DisconnectTrailer()
	{
		isTrailerMessage = true;
		gameObject.transform.parent = null;
		rigidbody.isKinematic = false;
	}
	public void ConnectTrailer()
	{
		if(connect)
		{
			if(timer<1f)
			{
				// timer runs from 0 to 1 at connectSpeed per second, so 2 gives a half-second
				// slide; the hook position is re-read so the target follows a moving car.
				timer += connectSpeed * Time.deltaTime;
				hookPos = hookObj.transform.position;
				transform.position = Vector3.Lerp(startPos, hookPos, timer);
			}
			else
			{
				transform.position = hookPos;
				connect = false;
				timer = 0;
				gameObject.transform.parent = hookObj.transform;
			}
		}
	}
}
