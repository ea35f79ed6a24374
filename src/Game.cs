/*
 * Runs one level: Update counts down timeLeft, reads the parking flags written by the parking
 * scripts, and after an outcome waits timerDelay seconds before reloading or advancing. Crashed,
 * CargoLost and OutOfTime each stop the clock and queue a restart; NextLevel stops it, tells Car
 * to stop and queues advancement, which happens only after the player presses the next-mission
 * button drawn in OnGUI. OnGUI draws the clock, parking and hitch indicators and result banners on
 * a 1024x768 canvas scaled to the screen.
 */
using UnityEngine;
using System.Collections;

public class Game : MonoBehaviour 
{
	bool restartLevel;
	bool nextLevel;
	bool setTimer;
	/// <summary>
	/// Any outcome clears this, so timeLeft freezes at the moment of the outcome.
	/// </summary>
	bool runTimer = true;
	float timer;
	public float timerDelay;
	public float timeLeft;
	/// <summary>
	/// Derived at the top of Update before the decrement, e.g. 125.7 s gives 2 and 5.
	/// </summary>
	int min, sec;
	public GUISkin skin;
	
	bool outOfTime;
	bool crashed;
	bool cargoLost;
	
	GameObject trailerObject;
	GameObject carObject;
	public bool carParked;
	public bool trailerParked;
	
	public float trailorGUIsize = 2.9f;
	
	Car carScript;
	bool isTrailer;
	
	public bool connected;
	
	bool help;
	
	
	public Texture2D connectedTex;
	public Texture2D disConnectedTex;

	public bool showMissionComplete;
	public bool loadNewLevel;
	public Rect buttonRestartLevelRect;
	public GUIStyle buttonRestartLevelStyle;
	void Awake()
	{
		carScript = GameObject.FindGameObjectWithTag("car").GetComponent<Car>();
	}
	
	void Start () 
	{
		if(!PlayerPrefs.HasKey("Score"))
		{
			PlayerPrefs.SetInt("Score",0);
		}
		
		GameObject trailer = GameObject.FindGameObjectWithTag("trailer");
		if(trailer)
   		{
   			isTrailer = true;
   		}
	}
	
	void Update()
	{
		min = (int) timeLeft/60;
		sec = (int) timeLeft%60;
		if(runTimer)
		{
			if(timeLeft> 0)
			{
				timeLeft -= 1 * Time.deltaTime;
			}
			else
			{
				timeLeft = 0;
				OutOfTime();
			}
		}
		
		// After any outcome, timer counts up to timerDelay, then restartLevel wins over nextLevel;
		// if nextLevel is pending without loadNewLevel, LoadNewLevel does nothing and the delay
		// repeats until the button is pressed.
		if(setTimer)
		{
			if(timer < timerDelay)
			{
				timer += 1 * Time.deltaTime;
			}
			else
			{
				timer = 0;
				if(restartLevel)
				{
					RestartLevel();
				}
				else if(nextLevel)
				{
					LoadNewLevel();
				}
			}
		}
		
		// A trailer level needs both car and trailer parked; NextLevel runs again on every frame
		// the condition holds.
		if(isTrailer)
		{
			if(carParked && trailerParked)
			{
				NextLevel();
			}
		}
		else
		{
			if(carParked)
			{
				NextLevel();
			}
		}
		
		if(Input.GetKeyDown(KeyCode.R))
		{
			RestartLevel();
		}
		
		if (Input.GetKeyUp(KeyCode.F1))
		{
			if(help)
			{
				help = false;
			}
			else
			{
				help = true;
			}
		}
		
	}
	
	public void OutOfTime()
	{
		outOfTime = true;
		setTimer = true;
		restartLevel = true;
		runTimer = false;
		carScript.OutOfTime();
	}
	
	public void CargoLost()
	{
		cargoLost = true;
		setTimer = true;
		restartLevel = true;
		runTimer = false;
	}
	public void Crashed()
	{
		crashed = true;
		setTimer = true;
		restartLevel = true;
		runTimer = false;
	}
	public void NextLevel()
	{
		StartCoroutine(ShowMissionComplete());
		
		nextLevel = true;
		setTimer = true;
		runTimer = false;
		carScript.Clear();
		
	}
	
	public static void RestartLevel()
	{
		// A restart from the pause menu must not start the level frozen.
		Time.timeScale = 1;
		Application.LoadLevel(Application.loadedLevel);
	}
	
	public void LoadNewLevel()
	{
		if(loadNewLevel)
		{
			// Each completed level adds 10 to the stored Score, which Start creates as 0.
			PlayerPrefs.SetInt("Score",PlayerPrefs.GetInt("Score") +10);

			// Both branches load scene index 1, so the level count does not change the result.
			int countLevel = Application.levelCount;
			int currentLevel = Application.loadedLevel;

			countLevel--;
			if(currentLevel < countLevel)
			{
				Application.LoadLevel(1);	
			}
			else
			{
				Application.LoadLevel(1);
			}
		}
	}
	
	void OnGUI()
	{
		
		// Compute a scale based on the reference resolution
		Vector3 scale;
		int refWidth = 1024;
		int refHeight = 768;
		
		// On a 2048x1536 screen both factors are 2, so every rect below is given in 1024x768
		// units.
		scale.x = (float) Screen.width / (float) refWidth;
		scale.y = (float) Screen.height / (float) refHeight;
		scale.z = 1;     
		
		// Apply the scaling matrix         
		GUI.matrix = Matrix4x4.TRS(new Vector3(0,0, 0), Quaternion.identity, scale);  
		
		GUI.skin = skin;
		
		// time formatting
		string newTime = FormatTime();
		GUI.Label(new Rect(250, 250, 200, 30), newTime, "time");
		
		if(carParked)
		{
			GUI.Label(new Rect(10, 200, 356/3f, 116/3f), string.Empty, "cpark");
		}
		else
		{
			GUI.Label(new Rect(10, 200, 356/3f, 116/3f), string.Empty, "cnpark");
		}
		
		// The trailer indicator sits at x 120 while hitched and 140 otherwise; with trailorGUIsize
		// 2.9 it is about 75x29 units.
		if(isTrailer)
		{
			if(connected)
			{
				if(trailerParked)
				{
					GUI.Label(new Rect(120, 200,217/trailorGUIsize, 84/trailorGUIsize), string.Empty, "tpark");
				}
				else
				{
					GUI.Label(new Rect(120, 200,217/trailorGUIsize, 84/trailorGUIsize), string.Empty, "tnpark");
				}
			}
			else
			{
				if(trailerParked)
				{
					GUI.Label(new Rect(140, 200,217/trailorGUIsize, 84/trailorGUIsize), string.Empty, "tpark");
				}
				else
				{
					GUI.Label(new Rect(140, 200,217/trailorGUIsize, 84/trailorGUIsize), string.Empty, "tnpark");
				}
			}
		}
		
		if(connected)
		{
			GameObject.Find("Connect Pad").GetComponent<GUITexture>().texture = connectedTex;
		}
		else
		{
			GameObject.Find("Connect Pad").GetComponent<GUITexture>().texture = disConnectedTex;
		}
		
		// Only one failure banner shows, crashed first, then out of time, then cargo lost; the
		// crashed banner lands at (293, 351) after integer division.
		if(crashed)
		{
			// Banners are centred in 1024x768 units, which the matrix scales to the screen.
			GUI.Label(new Rect((refWidth - 438)/2, (refHeight - 65)/2, 438, 65), string.Empty, "crashed");
		}
		else if(outOfTime)
		{
			GUI.Label(new Rect((refWidth - 624)/2, (refHeight - 65)/2, 624, 65), string.Empty, "outoftime");
		}
		else if(cargoLost)
		{
			GUI.Label(new Rect((refWidth - 576)/2, (refHeight - 65)/2, 576, 65), string.Empty, "cargolost");
		}
		//-------------  Next Level Screen
		if(nextLevel)
		{
			// For two seconds after NextLevel the clear banner shows; afterwards the next-mission
			// button sets loadNewLevel, which the delayed branch in Update acts on.
			if(showMissionComplete)
			{
			GUI.Label(new Rect((refWidth - 454)/2, (refHeight - 94)/2, 454, 94), string.Empty, "clear");
			}
			else
			{
				 
			if(GUI.Button(new Rect((refWidth - 454)/2, (refHeight - 500)/2, 512, 512), string.Empty, "nextMissionScreen"))
			{
				loadNewLevel = true;
			}
			}
			
		}
		
		//-------------------------------------------------------------
		if(GUI.Button(buttonRestartLevelRect,string.Empty, buttonRestartLevelStyle))
		{
			RestartLevel();
		}
		
	}
	
	/// <summary>
	/// Pads minutes and seconds to two digits, e.g. 2 and 5 give 02:05; minutes of 100 or more
	/// print all their digits.
	/// </summary>
	string FormatTime()
	{
		string newTime;
		if(min<10)
		{
			newTime = "0" + min.ToString() + ":";
		}
		else
		{
			newTime = min.ToString() + ":"; 
		}
		if(sec<10)
		{	
			newTime += "0" + sec.ToString();
		}
		else
		{
			newTime += sec.ToString();
		}
		
		return newTime;
	}
	
	IEnumerator ShowMissionComplete()
	{
		showMissionComplete = true;
		yield return new WaitForSeconds (2f);
		showMissionComplete = false;
	}
}
