using UnityEngine;

/// <summary>
/// On each enemy of the beat-punch levels. tag is the enemy's number, its 1-based place in
/// enemyDetector.Enemies; the current enemy (DetectEnemyNum.enemyTag) writes its distance to the
/// player each frame.
/// </summary>
public class PlayerDetector : MonoBehaviour {

	public new int tag;
	public GameObject player;
	public static float distance;

	// Update is called once per frame
	void Update () {
		if (tag == DetectEnemyNum.enemyTag) {
			distance = Vector3.Distance(transform.position, player.transform.position);
		}
	}
}
