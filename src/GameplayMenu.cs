/*
 * Handles in-play controls: FixedUpdate raises Car's shared maxTorque while the boost pad is held,
 * and OnGUI, on a 1024x768 canvas scaled to the screen, draws pause, resume, main menu, side
 * mirror and camera buttons, shows hitch hints while Guide.isTrailerMessage is set and fades the
 * windscreen with the car's speed. Coroutines restore normal torque after a boost and hide the
 * help text five seconds after Start.
 */
using UnityEngine;
using System.Collections;

public class GameplayMenu : MonoBehaviour 
{
	public Rect buttonPauseRect;
	public GUIStyle buttonPauseStyle;
	public Rect buttonResumeRect;
	public GUIStyle buttonResumeStyle;
	public Rect buttonMainMenuRect;
	public GUIStyle buttonMainMenuStyle;
	public bool isPause;
	public GameObject planeGameObject;
	
	public GUIStyle TrailerConnectMessage;
	
	public GameObject sideMirrorObject;
	public GUIStyle sideMirrorStyle;
	public Rect sideMirrorRect;
	public bool isSidemirror = false;
	
	//--------------------camera--------------------------
	public GameObject frontCameraObject;
	public GameObject mainCam;
	public bool iSmainCam;
	
	
	
	//--------------acrrow texture
	public GameObject arrowObject;
	public GameObject jackObject;
	public GameObject BlockerObject;
	
	Joystick boostButton;
	bool isBoostButton = true;
	public AudioSource boostSound;
	
	public GameObject WindScreenObject;
	public float  windscreenControl;
	public GameObject carspeed;
	//---------------------------HELP TEXT------
	public GameObject helpText;
	
	//----------------------camera swtich
	public GameObject camerOrbitMode;
	public GUIStyle camerSwtichButtonStyle;
	public Rect camerSwtichButtonRect;
	public bool isCameraSwtichButton;
	void Start () 
	{
		boostButton = GameObject.Find("BoostButton").GetComponent<Joystick>();
		
		StartCoroutine(HelpTextTurnoff(5f));
	}
	
	void FixedUpdate () 
	{
		if(isBoostButton)
		{
		if(boostButton.tapCount > 0)
		{
			// Every physics step with the pad held adds 500 and starts its own four-second reset,
			// so the first reset to 14000 lands four seconds after boosting began even if the pad
			// is still held; 18 steps take 14000 to the 23000 cap.
			StartCoroutine(MaxTorqueControl(4.0f));
			Car.maxTorque += 500;
			if( Car.maxTorque >= 23000)
			{
				Car.maxTorque = 23000;
			}
			Debug.Log(Car.maxTorque);
			// Sound starts from 15000, the second boosted step, and is not restarted while it plays.
			if(Car.maxTorque >= 15000 && !boostSound.isPlaying)
			{
				boostSound.Play();
			}
		}
		}
	}
	
	void OnGUI()
	{
		Vector3 scale;
		int refWidth = 1024;
		int refHeight = 768;
		
		scale.x = (float) Screen.width / (float) refWidth;
		scale.y = (float) Screen.height / (float) refHeight;
		scale.z = 1;     
		
		// Apply the scaling matrix         
		GUI.matrix = Matrix4x4.TRS(new Vector3(0,0, 0), Quaternion.identity, scale);  
		
		if(GUI.Button(buttonPauseRect,"",buttonPauseStyle))
		{
			if(!isPause)
			{	
				planeGameObject.SetActive(true);
				// timeScale 0 also halts FixedUpdate and WaitForSeconds coroutines, so boost
				// resets and the help timer wait until resume.
				Time.timeScale = 0f;
				isPause = !isPause;
			}
			
		}
			
		
		if(isPause)
		{
			if(GUI.Button(buttonResumeRect,"",buttonResumeStyle))
			{
				if(isPause)
				{					
					Time.timeScale = 1;
					planeGameObject.SetActive(false);
					isPause = !isPause;
				}
			}
				
			// timeScale persists across scene loads, so it is restored before leaving.
			if(GUI.Button(buttonMainMenuRect,"",buttonMainMenuStyle))
			{
				Time.timeScale = 1;
				Application.LoadLevel("MainMenu");
			}
				
		}
		 if(Guide.isTrailerMessage)
		 {
		 	GUI.Label(new Rect (10,10,128,128),"",TrailerConnectMessage);
			arrowObject.SetActive(true);
			jackObject.SetActive(true);
			BlockerObject.SetActive(true);
		 }
		 if(!Guide.isTrailerMessage)
		 {
		 	arrowObject.SetActive(false);
			jackObject.SetActive(false);
			BlockerObject.SetActive(false);
		 }
		//--------------------
		if(GUI.Button(sideMirrorRect,"",sideMirrorStyle))
		{
			isSidemirror = !isSidemirror;
			if(isSidemirror)
			{
				sideMirrorObject.SetActive(true);
			}
			if(!isSidemirror)
			{
				sideMirrorObject.SetActive(false);
			}
			
		}
		  // Alpha is 0.1 plus 0.05 per m/s: 6 m/s gives 0.4, and from 14 m/s the value reaches 0.8
		  // and is replaced by 0.4.
		  windscreenControl = 0.1f + ((0.1f) * carspeed.rigidbody.velocity.magnitude/2);
		 	if(windscreenControl>= 0.8f)
		 {
		 	windscreenControl = 0.4f;
		 }
		 WindScreenObject.renderer.material.color = new Color(1, 1, 1, windscreenControl);
		 // Cameras follow the flag before the button is checked, so a press takes effect on the
		 // next GUI pass.
		 if(isCameraSwtichButton)
		 {
		 		camerOrbitMode.SetActive(true);
				mainCam.SetActive(false);
		 }
		 if(!isCameraSwtichButton)
		 {
			camerOrbitMode.SetActive(false);
			mainCam.SetActive(true);
		 }
		 if(GUI.Button(camerSwtichButtonRect,"",camerSwtichButtonStyle))
		 {
		 	isCameraSwtichButton = !isCameraSwtichButton;
		 }
	}
	
	IEnumerator MaxTorqueControl(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		Car.maxTorque = 14000f;
		isBoostButton = true;
	}
	
	IEnumerator HelpTextTurnoff(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		helpText.SetActive(false);
	}
}
