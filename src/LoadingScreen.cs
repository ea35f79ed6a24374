/*
 * Shows a start button in a 1024 by 768 layout. Pressing it plays a startup sound and sets a
 * static ad flag. Two seconds later, it loads the configured level asynchronously with the
 * background object showing. Once loading starts, the button and guicontrollobject are hidden. The
 * background stays hidden until then.
 */
using UnityEngine;
using System.Collections;

public class LoadingScreen : MonoBehaviour {


	public string leveToLoad;
	public GameObject background;

	public Rect startButtonRect;
	public GUIStyle startButtonStyle;
	public AudioSource TractorStartup;

	private bool startscene;
	public GameObject guicontrollobject;

	private bool guiController = true;


	void Start(){
		// The background is kept hidden until the level load begins.
		background.SetActive(false);
		startscene = false;
	
	
	}

	void OnGUI(){


		Vector3 scaleVector;
		int nativeWidth = 1024;
		int nativeHeight = 768;
		scaleVector.x = (float)Screen.width / (float)nativeWidth;
		scaleVector.y = (float)Screen.height / (float)nativeHeight;
		scaleVector.z = 1;
		GUI.matrix = Matrix4x4.TRS(new Vector3(0,0,0),Quaternion.identity,scaleVector);
		
		if(guiController){
			// A press during the two-second wait is ignored, so the level loads once.
			if (GUI.Button (startButtonRect, string.Empty, startButtonStyle) && !startscene) {
				startscene = true;
				AndroidGoogleAdsExample.isfullScreenAdShow = true;
				
				TractorStartup.audio.Play ();
				StartCoroutine (StartLoadingScene (2.0f));
			}
		}


	}

	 /// <summary>
	 /// Shows the background, then yields one frame at a time until the asynchronous load reports
	 /// it is done.
	 /// </summary>
	 IEnumerator DisplayLoadingScreen(string level){
		background.SetActive(true);
		AsyncOperation async = Application.LoadLevelAsync(level);
		while(!async.isDone){
			yield return null;	
		}
	}

	 /// <summary>
	 /// Started by the button press; it waits waitTime seconds before beginning the load and hiding
	 /// the GUI.
	 /// </summary>
	 IEnumerator StartLoadingScene(float waitTime){
				yield return new WaitForSeconds(waitTime);
				startscene = true;
				if(startscene){
					StartCoroutine (DisplayLoadingScreen (leveToLoad));
		
					guicontrollobject.SetActive(false);
					// Hides the button once loading begins.
					guiController = false;
				}
		
	}
}
