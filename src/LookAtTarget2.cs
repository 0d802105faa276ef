using UnityEngine;

/// <summary>
/// While enabled, turns its object toward the target about the vertical axis only.
/// </summary>
public class LookAtTarget2 : MonoBehaviour {

	public Transform target;

	// Update is called once per frame
	void Update () {
		transform.LookAt(new Vector3(target.position.x, transform.position.y, target.position.z));
	}
}
