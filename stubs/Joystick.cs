// Replacement for the engine's standard-asset touch pad (written here from its callers): a pad on an
// object with a GUITexture; tapCount is the number of fingers now on it.
using UnityEngine;

public class Joystick : MonoBehaviour
{
	public int tapCount;
	GUITexture pad;

	void Awake()
	{
		pad = GetComponent<GUITexture>();
	}

	void Update()
	{
		tapCount = 0;
		for (int i = 0; i < Input.touchCount; i++)
		{
			if (pad.HitTest(Input.GetTouch(i).position))
			{
				tapCount++;
			}
		}
	}
}
