using UnityEngine;
// Thsi script is to trigger the trailer hook to open the gate.
public class GatePass : MonoBehaviour 
{
	public GameObject gatePass;
	void Start () 
	{
	
	}
	
	/// <summary>
	/// Only the hook opens the gate, by switching on its Animator.
	/// </summary>
	void OnTriggerEnter (Collider obj)
	{
		if(obj.tag == "hook")
		{
			gatePass.GetComponent<Animator>().enabled = true; 
		}
	}
}
