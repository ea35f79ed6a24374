using UnityEngine;

public class TrailerCell: MonoBehaviour
{

	// Use this for initialization
void Start ()
{
	// The scene load follows once the movie ends or a touch cancels it.
	Handheld.PlayFullScreenMovie ("YourMoive.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput);
	
	Application.LoadLevel ("sceneFlickAR_splash");
}

// Update is called once per frame
void Update () {

	

}

}
