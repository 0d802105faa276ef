using UnityEngine;

public class attack : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// This fires only when a CharacterController on this object moves into the collider.
	/// </summary>
	void  OnControllerColliderHit ( ControllerColliderHit hit){
		if(hit.collider.tag=="enemy"){
			print ("enemy ganjaa");
		}
	}
}
