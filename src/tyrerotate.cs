using UnityEngine;

public class tyrerotate : MonoBehaviour {
public static bool tyreR=false;

	// Use this for initialization
	void Start () {
		// Static flag is reset on every load of a scene holding this.
		tyreR=false;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Four degrees per frame, so the spin speed depends on frame rate.
		transform.Rotate (0, 4, 0);
	}
}
