using UnityEngine;

public class collision : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void  OnTriggerEnter (Collider other)
	{
		// The name match is exact and case-sensitive.
		if (other.GetComponent<Collider>().name == "Cube22")
		{
			print ("sssssssssssssssssssssssssssssss");
			}
	} 
	
	/// <summary>
	/// This is called only for CharacterController moves. Tag comparison with == also matches when
	/// the tag is undefined.
	/// </summary>
	void  OnControllerColliderHit ( ControllerColliderHit hit)
	{
		if(hit.collider.tag=="carcollide"){
			print ("sssssssssssssssssssssssssssssss");
		}
	} 
}
