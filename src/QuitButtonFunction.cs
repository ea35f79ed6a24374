/*
 * Pressing Escape sets a flag that keeps a quit confirmation window open, drawn in a 1024 by 768
 * layout. Yes quits the application, and No clears the flag until Escape is pressed again.
 */
using UnityEngine;

public class QuitButtonFunction : MonoBehaviour {

	public Rect quitWindowRect;
	
	public Rect yesButtonRect;
	public Rect noButtonRect;

	public Rect quitLableRect;
	public GUIStyle quitLableStyle;

	private bool isQuitWindowBool;
public GUISkin mySkin;


	void OnGUI(){


		Vector3 scaleVector;
		int nativeWidth = 1024;
		int nativeHeight = 768;
		scaleVector.x = (float)Screen.width / (float)nativeWidth;
		scaleVector.y = (float)Screen.height / (float)nativeHeight;
		scaleVector.z = 1;
		GUI.matrix = Matrix4x4.TRS(new Vector3(0,0,0),Quaternion.identity,scaleVector);
		GUI.skin = mySkin;
		
		
		if(Input.GetKey(KeyCode.Escape)){
			isQuitWindowBool = true;
		}
		
		if(isQuitWindowBool == true){
			// The returned rect is stored back so the window's position carries into the next
			// frame.
			quitWindowRect = GUI.Window(0,quitWindowRect,QuitWindowFunction,"Quit Window");
		}
	}

	void QuitWindowFunction(int windowID){
		GUI.skin = mySkin;
		GUI.Label(quitLableRect,"Do you want to quit?",quitLableStyle);

		if(GUI.Button(yesButtonRect,"Yes")){
			Application.Quit();
		}

		if(GUI.Button(noButtonRect,"No")){
			isQuitWindowBool = false;
		}


	}
}
