/*
 * Plays the opening trailer full screen, skippable by input, then loads the main menu scene.
 */
using UnityEngine;

public class playingtrailer : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Handheld.PlayFullScreenMovie ("OpeningTrailer.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput);

		Application.LoadLevel ("MainMenu");

	}
	
	
}
