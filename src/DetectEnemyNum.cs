/*
 * Casts a one-unit ray forward from the object each frame. In scene 3, 8 or 13, an Enemy hit
 * copies the PlayerDetector's tag into enemyTag, disables the enemy's CharterScript and, once,
 * sets enemyDetector.canPunch and fades it to idle2. Any other hit clears bar2.playerHealth.
 */
using UnityEngine;

public class DetectEnemyNum : MonoBehaviour {

	private RaycastHit hit;
	private RaycastHit lefthit;
	private RaycastHit ritehit;
	private RaycastHit backhit;
	private Ray ray;

	public Vector3 frontoffSets;
	public Vector3 leftoffSets;
	public Vector3 riteoffSets;
	public Vector3 backoffSets;
	public static int enemyTag;
	public static int enemyTag2;

	public static bool enemyDetected;
	public static bool anicontroller=true;
	
	// Use this for initialization
	void Start () {
	
		// Statics are shared by all instances and outlive scene loads, so Start resets them.
		enemyTag = 1;
		enemyTag2 = 1;
		anicontroller = true;
	}
	
	// Update is called once per frame
	void Update () {

		Vector3 forward = transform.TransformDirection(Vector3.forward * 1f);
		Debug.DrawRay(transform.position + frontoffSets, forward, Color.red);
		if(Physics.Raycast(transform.position + frontoffSets, forward,out hit,1f))
		{

			if(hit.collider.tag == "Enemy")
			{
				if(Application.loadedLevel == 3 || Application.loadedLevel == 8 || Application.loadedLevel == 13){
					DetectEnemyNum.enemyTag = hit.collider.gameObject.GetComponent<PlayerDetector>().tag;
					hit.collider.gameObject.GetComponent<CharterScript>().enabled = false;
					
					// Without this flag the block would rerun every frame while the ray stays on
					// the enemy.
					if(anicontroller){
						enemyDetector.canPunch = true;
						hit.collider.gameObject.GetComponent<Animation>().CrossFade("idle2");
						anicontroller = false;
					}
				}					
			}

			else if(hit.collider.tag != "Enemy"){
				// Nothing here sets the flag back to true.
				bar2.playerHealth = false;
			}
		}

	}
}
