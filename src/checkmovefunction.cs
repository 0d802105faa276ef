using UnityEngine;

public class checkmovefunction : MonoBehaviour {
	
	public GameObject cube1;
	public GameObject cube2;
	public float speed2 = 6.0F;
	
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// This is the distance per frame in units. For example, 6 × 0.016 s gives 0.096.
		float move2=speed2 * Time.deltaTime;
	}
}
