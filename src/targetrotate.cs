using UnityEngine;

public class targetrotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	void FixedUpdate ()
	{

		// Fixed degrees per physics step, so the speed depends on the fixed timestep.
		transform.Rotate(0,.5f,0);
	}
}
