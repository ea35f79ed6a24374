/*
 * Draws a foreground image and two image buttons in a 1024 by 768 layout; one opens a store page
 * and the other opens the page behind the help button.
 */
using UnityEngine;

/// <summary>
/// OnGUI also runs in the editor outside play mode, so the rects can be placed while editing.
/// </summary>
[ExecuteInEditMode]
public class uiController : MonoBehaviour {

	public Rect forgroundRect;
	public GUIStyle forgroundStyle;

	public Rect downloadnowButtonRect;
	public GUIStyle downloadnowButtonStyle;
	
	public Rect helpButtonRect;
	public GUIStyle helpStyle;

	
	void OnGUI(){
		
		
		Vector3 scaleVector;
		int nativeWidth = 1024;
		int nativeHeight = 768;
		scaleVector.x = (float)Screen.width / (float)nativeWidth;
		scaleVector.y = (float)Screen.height / (float)nativeHeight;
		scaleVector.z = 1;
		GUI.matrix = Matrix4x4.TRS(new Vector3(0,0,0),Quaternion.identity,scaleVector);
		
		GUI.Label(forgroundRect,string.Empty,forgroundStyle);
		if(GUI.Button( downloadnowButtonRect,string.Empty,downloadnowButtonStyle)){

			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.examplestudio.SupplyManiaGasolineTank");
		}
		if(GUI.Button(helpButtonRect,string.Empty,helpStyle)){
			Application.OpenURL ("https://www.facebook.com/ExampleStudio");
		}


	}
}
