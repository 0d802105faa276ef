using UnityEngine;

public class checkmovefunction : MonoBehaviour {
	
	public GameObject cube1;
	public GameObject cube2;
	public float speed2 = 6.0F;
	
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
