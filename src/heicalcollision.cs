using UnityEngine;

/// <summary>
/// On the player's vehicle. Running into the digger sets pizzaboy; TimeController then brings the
/// pizza boy and the controls and clears it.
/// </summary>
public class heicalcollision : MonoBehaviour {

	public static bool pizzaboy = false;

	// Use this for initialization
	void Start () {
		pizzaboy = false;
	}

	void OnControllerColliderHit (ControllerColliderHit hit) {
		if (hit.collider.tag == "digger") {
			pizzaboy = true;
		}
	}
}
