/*
 * Reacts to the hero's trigger and controller hits by switching UI objects, animations and
 * enemies. Level-wide flags live in static fields, which Start resets on each scene load. Trigger
 * names drive climbing and the alarm: climbup1 snaps the hero to a mount point and shows the climb
 * joystick, Wall1 and Wall2 end the climb through coroutines, and the alarm swaps fake enemies for
 * live ones depending on the level index. While roof is set, touching a floor-tagged surface
 * starts the death coroutine once, which ends in the failure dialog on the main camera.
 */
using UnityEngine;
using System.Collections;

public class animationsControl : MonoBehaviour {
	public GameObject joystickup;
	public GameObject joystickfake;
	public GameObject joystickorg;
	public GameObject climb1Position;
	/// <summary>
	/// Shared flag that is true from the climbup1 trigger until a Wall1 or Wall2 trigger.
	/// </summary>
	public static  bool climb;
	/// <summary>
	/// When true, touching a floor-tagged surface is fatal. Wall1 sets it, while Wall2, and
	/// climbup1 on level 15, clear it.
	/// </summary>
	static bool roof;
	public static bool animwater = false;
	/// <summary>
	/// Ensures the death sequence starts only once, and keeps the buttons hidden after death.
	/// </summary>
	static bool B_death;
	public AudioClip fall;
	public AudioClip deathsound;
	public GameObject MainCamera;
	public GameObject buttons;
	public GameObject alarm;
	public GameObject Enemy1;
	public static bool alarmOn;
	public GameObject Enemy2;
	public GameObject Enemy3;
	public GameObject Enemy4;
	public GameObject Enemy5;
	public GameObject Enemy6;
	public GameObject Enemy7;
	public GameObject Enemy8;
	public GameObject Enemy9;
	public GameObject Enemy10;
	public GameObject Enemy1fake;
	public GameObject Enemy2fake;
	public GameObject Enemy3fake;
	public GameObject Enemy4fake;
	public GameObject warning;
	public GameObject warningsound;

	// Use this for initialization
	void Start () {
		alarmOn=false;
		animwater = false;
		B_death=false;
		climb = false;
		// Level 15 starts with roof set, so floor contact is fatal from the start.
		if (Application.loadedLevel == 15) {
			roof = true;
		} else {
			roof = false;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter(Collision col) {
		
		print (col.collider.name);
		
	}
	
	
	void OnTriggerEnter(Collider col) {

		print (col.GetComponent<Collider>().name);

		// Triggers are matched by exact GameObject name. Each one is deactivated after use, so it
		// fires only once.
		if(col.GetComponent<Collider>().name=="Wall1")
		{
			col.GetComponent<Collider>().gameObject.SetActive(false);
			joystickup.SetActive(false);
			climb = false;
			// Coroutines are started by string name, so renaming the method breaks the call
			// without a compile error.
			StartCoroutine("co_Climb");
			roof=true;
			buttons.SetActive(true);
		}

		if(col.GetComponent<Collider>().name=="alarm")
		{
			StartCoroutine("alaramOn");
			warningsound.SetActive(true);
			col.GetComponent<Collider>().gameObject.SetActive(false);
			alarmOn=true;
			// Each level index enables its own set of enemy slots, so every slot named in a branch
			// must be assigned in the inspector for that level.
			if(Application.loadedLevel == 4)
			{
				Enemy2.SetActive(true);
				Enemy3.SetActive(true);
				Enemy4.SetActive(true);
				
				Enemy1fake.SetActive(false);
				Enemy2fake.SetActive(false);
				Enemy3fake.SetActive(false);
			}
			if(Application.loadedLevel == 5)
			{
				Enemy2.SetActive(true);
				Enemy3.SetActive(true);
				Enemy4.SetActive(true);
				Enemy5.SetActive(true);
				
				Enemy1fake.SetActive(false);
				Enemy2fake.SetActive(false);
				Enemy3fake.SetActive(false);
			}
			if(Application.loadedLevel == 9 || Application.loadedLevel == 10)
			{
				Enemy5.SetActive(true);
				Enemy6.SetActive(true);
				Enemy7.SetActive(true);
				Enemy2.SetActive(true);
				Enemy3.SetActive(true);
				Enemy4.SetActive(true);
				
				Enemy1fake.SetActive(false);
				Enemy2fake.SetActive(false);
				Enemy3fake.SetActive(false);
			}
			if(Application.loadedLevel == 15)
			{
				// On level 15 the alarm object itself is also hidden.
				alarm.SetActive(false);
				Enemy1.SetActive(true);
				Enemy4.SetActive(true);
				Enemy5.SetActive(true);
				Enemy8.SetActive(true);
				
				Enemy1fake.SetActive(false);
				Enemy2fake.SetActive(false);
				Enemy3fake.SetActive(false);
			}
		}

		if(col.GetComponent<Collider>().name=="Wall2")
		{
			col.GetComponent<Collider>().gameObject.SetActive(false);
			joystickup.SetActive(false);
			climb = false;
			StartCoroutine("co_Climb2");
			roof=false;
			buttons.SetActive(true);
		}

		if(col.GetComponent<Collider>().name=="climbup1")
		{
			joystickorg.SetActive(false);
			// Copying both position and rotation puts the hero in a fixed pose at the start of the
			// climb.
			transform.position = climb1Position.transform.position;
			transform.rotation = climb1Position.transform.rotation;
			transform.GetComponent<Animation>().Stop("run");
			transform.GetComponent<Animation>().Stop("walk");
			if(Application.loadedLevel == 15)
			{
				transform.GetComponent<Animation>().CrossFade("climbstop");
				roof=false;
			}
			else
			{
				transform.GetComponent<Animation>().CrossFade("idle");
			}
			joystickup.SetActive(true);
			climb = true;
			col.GetComponent<Collider>().gameObject.SetActive(false);
			buttons.SetActive(false);
		}
	}
	
	void OnControllerColliderHit(ControllerColliderHit hit)
	{

		// Any hit that is not water shows the buttons again while the hero lives, so the buttons
		// follow whatever surface was touched last.
		if(hit.collider.tag == "Water") {
			print ("water");
			animwater=true;
			buttons.SetActive(false);
		} else {
			animwater=false;
			buttons.SetActive(!B_death);
		}

		// This check runs after the water branch, so a fatal floor hit hides the buttons again
		// even if they were just shown.
		if(hit.collider.tag == "floor" && roof == true && B_death==false)
		{
			buttons.SetActive(false);
			B_death = true;
			GetComponent<AudioSource>().clip = fall;
			GetComponent<AudioSource>().PlayOneShot(fall);
			StartCoroutine("death");
		}
	}

	IEnumerator co_Climb(){
		joystickfake.SetActive(true);
		transform.GetComponent<Animation>().CrossFade("jumpStand");
		// Lifts the hero 1.5 units up and 1.5 units along x onto the ledge.
		transform.position = new Vector3 (transform.position.x +1.5f, transform.position.y+1.5f , transform.position.z);
		// The fake joystick stays up for half a second while the jump plays, then the real
		// joystick returns.
		yield return new WaitForSeconds(0.5f);
		joystickfake.SetActive(false);
		joystickorg.SetActive(true);
	}
	IEnumerator co_Climb2(){
		joystickfake.SetActive(true);
		transform.GetComponent<Animation>().CrossFade("idle");
		yield return new WaitForSeconds(0.5f);
		joystickfake.SetActive(false);
		joystickorg.SetActive(true);
	}
	IEnumerator death(){
		joystickorg.SetActive(false);
		// Turning off JoystickEvent on the camera stops player input during the death animation.
		MainCamera.GetComponent<JoystickEvent>().enabled = false;
		transform.GetComponent<Animation>().Stop("run");
		transform.GetComponent<Animation>().Stop("walk");
		transform.GetComponent<Animation>().CrossFade("dieforward");
		GetComponent<AudioSource>().clip = fall;
		GetComponent<AudioSource>().PlayOneShot(fall);
		// The fall clip plays here again and the death sound follows 0.2 s later. The failure
		// dialog appears 5 s after that.
		yield return new WaitForSeconds(0.2f);
		GetComponent<AudioSource>().clip = deathsound;
		GetComponent<AudioSource>().PlayOneShot(deathsound);
		yield return new WaitForSeconds(5f);
		MainCamera.GetComponent<GameDialogs>().Dia_Failed();
	}
	
	IEnumerator alaramOn(){
		// Each pass takes 0.7 s (0.2 s shown, 0.5 s hidden), so 100001 passes blink for about
		// 70,000 s.
		for(int i=0; i <= 100000; i++)
		{
			warning.SetActive(true);
			yield return new WaitForSeconds(0.2f);
			warning.SetActive(false);
			yield return new WaitForSeconds(0.5f);
		}
	}
}
