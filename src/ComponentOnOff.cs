using UnityEngine;

public class ComponentOnOff : MonoBehaviour {

	/// <summary>
	/// Static, so other scripts can switch camera following without a reference; Update applies it
	/// every frame.
	/// </summary>
	public static bool CameraControler;

	// Use this for initialization
	void Start () {

		CameraControler = true;
	}
	
	// Update is called once per frame
	void Update () {


		if (CameraControler == true) {
			GetComponent<SmoothFollow>().enabled = true;
		} 

		if (CameraControler == false) {
			GetComponent<SmoothFollow>().enabled = false;
		} 

	}
}
