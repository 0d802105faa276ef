using UnityEngine;

/// <summary>
/// Enemy1's attack on the hero. While enabled and the enemy is not killed, a hero within range is
/// faced and, every rate seconds, hit: "attack1" and one more herohealth.lifecount. attacking2 to
/// attacking10 do the same for Enemy2 to Enemy10, each reading its own killed flag.
/// </summary>
public class attacking : MonoBehaviour {

	public GameObject hero;
	public float range = 1.5f;
	public float rate = 2f;
	private float timer = 0f;

	protected virtual bool killed () {
		return heroattack.enemykilled1;
	}

	// Update is called once per frame
	void Update () {
		if (killed() || Vector3.Distance(transform.position, hero.transform.position) > range) {
			timer = 0f;
			return;
		}
		transform.LookAt(new Vector3(hero.transform.position.x, transform.position.y, hero.transform.position.z));
		timer += Time.deltaTime;
		if (timer >= rate) {
			timer -= rate;
			GetComponent<Animation>().CrossFade("attack1");
			herohealth.lifecount += 1;
		}
	}
}
