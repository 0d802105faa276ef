using UnityEngine;

/// <summary>
/// Moves this object up by 0.1 local units every frame, so the rise speed depends on frame rate (60
/// fps gives 6 units per second).
/// </summary>
public class DelItSelf : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y+0.1f, transform.localPosition.z);
	}
}
