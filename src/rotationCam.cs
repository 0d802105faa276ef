using UnityEngine;

/// <summary>
/// The intro's orbit: while enabled, turns the camera rig about the vertical axis at speed degrees
/// per second.
/// </summary>
public class rotationCam : MonoBehaviour {

	public float speed = 10f;

	// Update is called once per frame
	void Update () {
		transform.Rotate(0, speed * Time.deltaTime, 0, Space.World);
	}
}
