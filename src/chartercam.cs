using UnityEngine;

/// <summary>
/// On the camera rig, the main camera's parent, so the scripts' SendMessageUpwards reaches it even
/// while it is disabled. While enabled, it brings the rig each frame toward the current view.
/// </summary>
public class chartercam : MonoBehaviour {

	// behind the hero
	public Transform heroView;
	// close fight view
	public Transform fightView;
	// end-of-level view
	public Transform endView;
	public float speed = 5f;
	private Transform view;

	// Update is called once per frame
	void Update () {
		if (view == null) {
			return;
		}
		transform.position = Vector3.Lerp(transform.position, view.position, speed * Time.deltaTime);
		transform.rotation = Quaternion.Lerp(transform.rotation, view.rotation, speed * Time.deltaTime);
	}

	void f_herostart () {
		enabled = true;
		view = heroView;
	}

	void SetTar () {
		view = fightView;
	}

	void SetTar2 () {
		view = heroView;
	}

	void SetTar4 () {
		view = endView;
	}
}
