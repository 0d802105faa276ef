/*
 * Once a raycast downward along the object's negative local up axis, reaching up to 20 units, hits
 * a collider named "Parking", the object is snapped onto parkingRef's horizontal position and
 * rotation, made kinematic and latched so it happens only once. The parking object is also turned
 * on.
 */
using UnityEngine;

public class Detection : MonoBehaviour {
	public GameObject parking;
	public GameObject parkingRef; 
	private bool status = false;
	private RaycastHit hit; 
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		 Vector3 fwd = transform.TransformDirection (Vector3.up); 
		
		if (Physics.Raycast(transform.position, -fwd, out hit, 20) && hit.collider.name == "Parking" && !status)
		{ 
			GetComponent<Rigidbody>().isKinematic = true;
			transform.position = new Vector3(parkingRef.transform.position.x , transform.position.y , parkingRef.transform.position.z);
			transform.rotation = parkingRef.transform.rotation;
			status = true; 
			parking.SetActive(true);
		}	
	}
}
