using UnityEngine;

/// <summary>
/// Holds the level's kill count, raised by playerscript and CollisionDetection and read by
/// TargetPod. Statics outlive a scene load, so Start sets it back to 0 when a level starts.
/// </summary>
public class firearea : MonoBehaviour {

	public static int counter = 0;

	// Use this for initialization
	void Start () {
		counter = 0;
	}
}
