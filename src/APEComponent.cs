/*
 * Attaches an integer ID to a game object, starting at -1.
 */
using UnityEngine;

public class APEComponent : MonoBehaviour
{
	public int ID = -1;
}
