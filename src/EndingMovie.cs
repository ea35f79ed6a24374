/*
 * Draws two image buttons on the ending screen in a 1024 by 768 layout; one loads the main menu
 * scene and the other opens an external page.
 */
using UnityEngine;

public class EndingMovie : MonoBehaviour {




	public Rect startButtonRect;
	public GUIStyle startButtonStyle;

	public GUIStyle followUsStyle;
	public Rect followUsRect;



	void OnGUI(){


		Vector3 scaleVector;
		int nativeWidth = 1024;
		int nativeHeight = 768;
		// Scales the layout to the screen; for example, a 2048 by 1536 screen gives a scale of 2
		// on both axes.
		scaleVector.x = (float)Screen.width / (float)nativeWidth;
		scaleVector.y = (float)Screen.height / (float)nativeHeight;
		scaleVector.z = 1;
		GUI.matrix = Matrix4x4.TRS(new Vector3(0,0,0),Quaternion.identity,scaleVector);

		if(GUI.Button(startButtonRect,string.Empty,startButtonStyle)){
			Application.LoadLevel("MainMenu");
		}
if(GUI.Button(followUsRect,string.Empty,followUsStyle)){
			Application.OpenURL("https://www.facebook.com/ExampleStudio");
		}



	}




}
