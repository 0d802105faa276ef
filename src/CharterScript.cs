using UnityEngine;

/// <summary>
/// While enabled, walks the character along its path: toward each child point of the PathShow in
/// turn at speed units per second, facing the point on the ground plane, and starts over after the
/// last one.
/// </summary>
public class CharterScript : MonoBehaviour {

	public PathShow path;
	public float speed = 2f;
	private int point = 0;

	// Update is called once per frame
	void Update () {
		if (path == null || path.transform.childCount == 0) {
			return;
		}
		Vector3 target = path.transform.GetChild(point).position;
		transform.LookAt(new Vector3(target.x, transform.position.y, target.z));
		transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
		if (transform.position == target) {
			point = (point + 1) % path.transform.childCount;
		}
	}
}
