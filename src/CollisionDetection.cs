/*
 * Runs a player character's melee fights with up to two enemies at once, and ends the level on a
 * goal, a fail trigger, enough kills or five hits taken. OnControllerColliderHit captures a
 * touched "enemy1" or "enemy2" object, turns off its CharterScript and raises that slot's static
 * flags. Update then walks the enemy to the dragon, starts its attack loop when it is about one
 * unit away, and reads TimeController's per-enemy health counters to play hit, debris and death
 * effects. Each attack cycle hides one playerLife icon through herohit, and firearea.counter
 * gathers kills toward a per-scene target. Most state is static, so Start resets it on each load.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class CollisionDetection : MonoBehaviour {
    public GameObject controls;
    public GameObject joystickobj;
    public GameObject elephant;
    public GameObject ele;
    public GameObject enemy;
    public GameObject enemy2;
    public GameObject enemy3;
    public GameObject enemy4;
    public GameObject enemy5;
    public GameObject enemy6;
    public GameObject enemy7;
    public GameObject dragon;
    public GameObject roundbull;
    public GameObject hero;
    public GameObject axe;
    public GameObject fire1;
    public GameObject fire2;
    public GameObject fire3;
    public GameObject joysticks;
    public GameObject rod;
    public GameObject cartiltcontrolbuton;
    public GameObject cartiltcamera;
    public GameObject maincamera2;
    public GameObject moveturnjoystick;
	public GameObject character;
	public GameObject characterparent;
	public GameObject cube22;
	public GameObject punch;
	public GameObject arrow;
	public GameObject arrowtank;
	public GameObject cubetank;
	public GameObject joysticktank1;
	public GameObject joysticktank2;
	public GameObject arrowcharacter;
	public GameObject cross;
	public GameObject tankfire;
	public GameObject arrowheli;
	public GameObject canvas;
	public GameObject bikecamera;
	public GameObject playerbike;
	public GameObject arrowbike;
	public GameObject playerCube;
	/// <summary>
	/// Life icons, hidden in order by herohit; count is the index of the next one to hide.
	/// </summary>
	public GameObject[] playerLife;
	/// <summary>
	/// Hits the player has taken. Update starts lvlfailed when this reaches 5, and herohit never
	/// lets it pass playerLife.Length.
	/// </summary>
	private static int count;
	/// <summary>
	/// Set by the attack coroutines just before they start herohit; herohit only takes a life while
	/// this is true, then clears it.
	/// </summary>
	public static bool heart;
	public GameObject[] cashAnim;
	public GameObject enemy2inner;
	/// <summary>
	/// Set true while an enemy is within 1.1 units and false once it is beyond 3.9 units.
	/// </summary>
	public static bool cameraconvert = false;
	public Material theNewMaterial;
	public AudioClip helicopter;
	public AudioClip hitsound;
	public AudioClip hitsound2;
	public TextMesh tmCash;
	public TextMesh tmperson;
	public GameObject person;
	public GameObject supermanposition;
	public GameObject round;
	public GameObject bull1;
	public GameObject bull2;
	private GameObject enemyinnerboxcollider;
	public GameObject clone;
	public GameObject chunks;
	public GameObject position;
	/// <summary>
	/// Each chunks flag lets elehealthdelay1, 2 or 3 spawn debris at most once per scene load,
	/// across both enemy slots together.
	/// </summary>
	private static bool val2 = false;
	private static bool chunks1 =false;
	private static bool chunks2 =false;
	private static bool chunks3 =false;
    private static bool destinationPaid = false;

	/// <summary>
	/// Reset to 0 in Start and shown in tmperson; nothing else here changes it.
	/// </summary>
	public static int levelcounter=0;
	private static int cnt = 0;
	/// <summary>
	/// Enemy approach speed in units per second; Update scales it by Time.deltaTime.
	/// </summary>
	public float speed = 2;
	public bool countbool = false;
	public bool dis = false;
	public static bool helisound =false;
	/// <summary>
	/// These two flags let afterhit start once per damage stage; both slots share them, and a kill
	/// resets them.
	/// </summary>
	public bool hitanimation = false;
	public bool hitanimation2 = false;
	private Vector3 dragony;


	public bool dis2 = false;
	public bool dis3 = false;
	public bool dis4 = false;
	public bool dis5 = false;
	public bool dis6 = false;
	public bool dis7 = false;
	public bool dis8 = false;
	public bool dis9 = false;
	public bool dis10 = false;
	public bool dis11 = false;
	public bool dis12 = false;

	public bool enedis1 = false;

	public bool attackchecker = false;
	public bool axechecker = false;
	public bool rodchecker = false;
	public bool attacktime = false;
	public bool attacktime2 = false;
	/// <summary>
	/// False means the next contact with a matching enemy resets that slot's deathcount and its
	/// TimeController health counter; a kill clears it so the next enemy of that name starts fresh.
	/// </summary>
	public bool daethcountcheckenemy1 = false;
	public bool daethcountcheckenemy2 = false;
	public bool daethcountcheckenemy3 = false;
	public bool daethcountcheckenemy4 = false;
	public bool daethcountcheckenemy5 = false;
	public bool daethcountcheckenemy6 = false;
	public bool daethcountcheckele1 = false;
	public bool daethcountcheckele2 = false;
	public bool daethcountcheckhipo1 = false;
	public bool daethcountcheckhipo2 = false;
	
	public static bool enemycollide= false;
	public static bool enemycollide2= false;
	public static bool enemycollide3= false;
	public static bool enemycollide4= false;
	public static bool enemycollide5= false;
	public static bool enemycollide6= false;
	public static bool enemycollide7= false;
	public static bool enemycollide8= false;
	public static bool enemycollide9= false;
	public static bool enemycollide10= false;
	public static bool enemycollide11= false;
	public static bool enemycollide12= false;
	
	public static bool enecollide1= false;
	
	public static  bool ele1 = false;
	public static  bool ele2 = false;
	public static  bool ele3 = false;
	public static  bool ele4 = false;
	public static  bool ele5 = false;
	public static  bool ele6 = false;
	public static  bool ele7 = false;
	
	public static  bool hipo1 = false;
	public static  bool hipo2 = false;
	public static  bool hum1 = false;
	public static  bool hum2 = false;
	public static  bool hum3 = false;
	public static  bool ene1 = false;
	public static bool cro1 = false;
	public static bool rihno1 = false;
	
	public static bool lvlfailedchecker = false;
	public static bool movetowards = false;
	public static bool movetowards2 = false;
	public static bool movetowards3 = false;
	public static bool movetowards4 = false;
	public static bool movetowards5 = false;
	
	public static int counterarrowcar = 0;
	public static int counterarrowtank = 0;
	public static int counterarrowheli = 0;
	public static int counterarrowbike = 0;
	
	/// <summary>
	/// Last measured distance from this object to the slot-one enemy; ds3 is the same for slot two.
	/// It is kept between frames, so the checks further down Update use the old value on frames
	/// that do not measure again.
	/// </summary>
	public static float ds2 = 0;
	public static float ds3 = 0;
	public static float ds4 = 0;
	public static float ds5 = 0;
	public static float ds6 = 0;
	public static float ds7 = 0;
	public static float ds8 = 0;
	public static float ds9 = 0;
	public static float ds10 = 0;
	public static float ds11 = 0;
	public static float ds12 = 0;
	public static float ds13 = 0;
	public static float eneds1 = 0;
	
	/// <summary>
	/// 0 while slot one's enemy is alive and 3 once it is killed; the code only ever compares it
	/// with those exact values.
	/// </summary>
	public static float deathcount = 0f;
	public static float deathcount2 = 0f;
	public static float deathcount3 = 0f;
	public static float deathcount4 = 0f;
	public static float deathcount5 = 0f;
	public static float deathcount6 = 0f;
	public static float deathcount7 = 0f;
	public static float deathcount8 = 0f;
	public static float deathcount9 = 0f;
	public static float deathcount10 = 0f;
	public static float deathcount11 = 0f;
	public static float deathcount12 = 0f;
	public static float enedeathcount1 = 0f;
	
	public static float axecounter = 0;
	public static float rodcounter = 0;


	// Use this for initialization
	void Start () {
		// Static fields keep their values across scene loads, so every flag, counter and distance
		// is set back to its start value here.
		chunks1 =false;
		chunks2 =false;
		chunks3 =false;
		cameraconvert = false;
		helisound =false;
		counterarrowcar = 0;
		counterarrowtank = 0;
		counterarrowheli = 0;
		counterarrowbike = 0;
		rihno1 = false;
		cro1= false;
		movetowards4 = false;
		movetowards5 = false;
		daethcountcheckele1 = false;
		daethcountcheckele2 = false;
		daethcountcheckhipo1 = false;
		daethcountcheckhipo2 = false;
		axecounter = 0;
		rodcounter = 0;
		lvlfailedchecker = false;
		axechecker = false;
		rodchecker = false;
		attacktime = false;
		attacktime2 = false;
		movetowards = false;
		movetowards2 = false;
		movetowards3 = false;
		heart = false;
		count = 0;
		hitanimation = false;
		attackchecker = false;
		deathcount = 0;
		ele1 = false;
		deathcount2 = 0;
		deathcount3 = 0;
		deathcount4 = 0;
		deathcount5 = 0;
		deathcount6 = 0;
		deathcount7 = 0;
		deathcount8 = 0;
		deathcount9 = 0;
		deathcount10 = 0;
		deathcount11 = 0;
		deathcount12 = 0;
		enedeathcount1 = 0;
		
		enemycollide= false;
		enemycollide2= false;
		enemycollide3= false;
		enemycollide4= false;
		enemycollide5= false;
		enemycollide6= false;
		enemycollide7= false;
		enemycollide8= false;
		enemycollide9= false;
		enemycollide10= false;
		enemycollide11= false;
		enemycollide12= false;
		
		enecollide1= false;
		
		ele1 = false;
		ele2 = false;
		ele3 = false;
		ele4 = false;
		ele5 = false;
		ele6 = false;
		ele7 = false;
		
		hipo1 = false;
		hipo2 = false;
		hum1 = false;
		hum2 = false;
		hum3 = false;
		ene1 = false;
		
		dis = false;
		dis2 = false;
		dis3 = false;
		dis4 = false;
		dis5 = false;
		dis6 = false;
		dis7 = false;
		dis8 = false;
		dis9 = false;
		dis10 = false;
		dis11 = false;
		dis12 = false;

		enedis1 = false;

		
		cnt = 0;
		destinationPaid = false;
		val2 = false;
		
		levelcounter = 0;
		countbool = false;

		tmperson.text = levelcounter.ToString ();
	}
	
	// Update is called once per frame

	void Update () {

		// The flag is cleared as soon as it is read, so one raised flag starts punchsound only
		// once.
		if (TimeController.hitsound) {
			TimeController.hitsound = false;
			StartCoroutine ("punchsound");
		}



		// lvlfailedchecker latches, so lvlfailed starts once even though count stays at 5 on later
		// frames.
		if (count == 5 && !lvlfailedchecker) {
			StartCoroutine("lvlfailed");
			lvlfailedchecker = true;

		}

		// Stopping by name ends every herohit started by name on this behaviour, including any
		// life loss still waiting on its 0.8 second delay.
		if (TimeController.attacksdelay) {
			StopCoroutine ("herohit");
		}

		if(ele1){

			if(deathcount==3){
				ele1 = false;
			}
			
			
			// Approach phase. It runs only after a contact in OnControllerColliderHit has set
			// movetowards.
			if(movetowards){
			ds2 = Vector3.Distance (transform.position, enemy.transform.position);
			
			// For example, speed 2 at 60 frames per second moves about 0.033 units per frame, and
			// MoveTowards never overshoots the dragon.
			float step = speed * Time.deltaTime;
			// Between 0.9 and 5 units a live enemy walks toward the dragon, and its attack loop is
			// stopped so it does not strike while walking.
			if(ds2 >= 0.9 && ds2 < 5 && deathcount == 0){
					StopCoroutine("enemyattack");
					attacktime = false;
				enemy.GetComponent<Animation>().Stop("idle2");
					enemy.GetComponent<Animation>().CrossFade("walk");
				enemy.transform.LookAt (dragon.transform.position);
				
				enemy.transform.position = Vector3.MoveTowards (enemy.transform.position, dragon.transform.position, step);
				}
			
			// Between 0.8 and 1.2 units the enemy counts as arrived. Walking stops, and
			// enemyattack starts if attacktime shows no loop running. This band overlaps the
			// walking band from 0.9 to 1.2.
			if(ds2 >= 0.8f && ds2 <= 1.2f){
					if(deathcount == 0){
						ele1 = true;
						dis = true;
						enemycollide = true;
						enemy.GetComponent<Animation>().Stop("walk");
					}
					
					if(!attacktime && deathcount == 0){

					enemy.GetComponent<Animation>().Stop("idle2");
						StartCoroutine("enemyattack");
					}
					if(deathcount == 3){
						StopCoroutine("enemyattack");
						attacktime = false;
					}
			}
			}
			// Beyond 6 units the slot is dropped. A live enemy gets its CharterScript back and
			// resumes walking on its own.
			if(ds2 >6){
				ele1 = false;
				if(deathcount==0){
					print ("ssssssssssssssssssssssssss"+deathcount);

				enemy.transform.GetComponent<CharterScript>().enabled = true;


				enemy.GetComponent<Animation>().Stop("idle2");
				enemy.GetComponent<Animation>().CrossFade("walk");
					movetowards = false;
				}
			}
			// While dis is set the distance is measured again each frame and the live enemy keeps
			// facing the dragon. The dragon turns back only when TimeController.heroposition is
			// set.
			if(dis){
				ds2 = Vector3.Distance (transform.position, enemy.transform.position);
				if(deathcount==0){
					enemy.transform.LookAt (dragon.transform.position);
				
					if(TimeController.heroposition){
						dragon.transform.LookAt (enemy.transform.position);
					}
				}
			}

			// Outside melee range the character is put back on the supermanposition pose every
			// frame.
			if(ds2 >1.1){
				enemycollide = false;


				
				character.transform.position = supermanposition.transform.position;
				character.transform.rotation = supermanposition.transform.rotation;
				}
			
			// Beyond 3.9 units the fight flags are cleared, so the slot is no longer treated as in
			// combat.
			if(ds2>3.9){
				cameraconvert = false;
				attacktime = false;
				enemycollide = false;
				dis = false;
				
					print ("deathcount"+deathcount);
				if(deathcount==0){
					StopCoroutine("enemyattack");
					attacktime = false;
				}
				
			}
			
			// Melee range. TimeController.elephanthealthcounter picks the damage stage: 1 and 2
			// recolor child 0 and child 1, and 3 kills the enemy. A stage coroutine starts again
			// on every frame the counter holds; later runs only reassign the material, since the
			// chunks flags stop further debris.
			if(ds2 >= 0 && ds2 <= 1.1){
					cameraconvert = true;
					if(deathcount == 3){
						StopCoroutine("enemyattack");
						attacktime = false;
					}
					
					if(!attacktime && deathcount == 0){

					StartCoroutine("enemyattack");
				}
				if(deathcount==0){
					enemycollide = true;
					
					if(TimeController.elephanthealthcounter==1){
						StartCoroutine("elehealthdelay1", enemy);
						if(!hitanimation){
							StartCoroutine("afterhit", enemy);
							hitanimation = true;
						}
					}
					else if(TimeController.elephanthealthcounter == 2){
						StartCoroutine("elehealthdelay2", enemy);
						if(!hitanimation2){
						StartCoroutine("afterhit", enemy);
							hitanimation2 = true;
						}
					}
					else if(TimeController.elephanthealthcounter == 3){
						// Setting deathcount to 3 first keeps this branch from firing again on the
						// next frame. The kill is counted in firearea.counter. The next "enemy1"
						// touched is a new one, so its first contact sets deathcount back to 0.
						deathcount = 3f;
						daethcountcheckenemy1 = false;
						StartCoroutine("elehealthdelay3", enemy);
						StartCoroutine("deathanimation", enemy);
						StartCoroutine("enemy1afterdeathposition");
						// With its controller and collider off, the body can no longer block the
						// player or trigger OnControllerColliderHit.
						enemy.GetComponent<CharacterController>().enabled = false;
						enemy.GetComponent<BoxCollider>().enabled = false;
						
						character.transform.position = supermanposition.transform.position;
						character.transform.rotation = supermanposition.transform.rotation;

						// The counter goes back to 0 so the next enemy in this slot starts
						// undamaged.
						TimeController.elephanthealthcounter =0;
						hitanimation = false;
						hitanimation2 = false;
						// Kills from both slots add to this counter, and the scene checks at the
						// end of Update compare it with their targets.
						firearea.counter++;
						print ("sssssssssssssssssss"+firearea.counter);

					}
					
				}
			}
		}
		

		// Second enemy slot, which follows the same pattern using the "2" variables and hands
		// enemy2 to the coroutines it shares with the first slot.
		if(ele2){
			
			// After a kill the slot stops running until a new "enemy2" contact sets ele2 again.
			if(deathcount2==3){
				ele2 = false;
			}
			
			
			if(movetowards2){
				ds3 = Vector3.Distance (transform.position, enemy2.transform.position);
				
				float step = speed * Time.deltaTime;
				if(ds3 >= 0.9 && ds3 < 5 && deathcount2 == 0){
					StopCoroutine("enemyattack2");
					attacktime2 = false;
					enemy2.GetComponent<Animation>().Stop("idle2");
					enemy2.GetComponent<Animation>().CrossFade("walk");
					enemy2.transform.LookAt (dragon.transform.position);
					
					enemy2.transform.position = Vector3.MoveTowards (enemy2.transform.position, dragon.transform.position, step);
				}
			
			if(ds3 >= 0.8f && ds3 <= 1.2f){
				if(deathcount2 == 0){
					ele2 = true;
					dis2 = true;
					enemycollide2 = true;
					enemy2.GetComponent<Animation>().Stop("walk");
				}
				
				if(!attacktime2 && deathcount2 == 0){
					
					enemy2.GetComponent<Animation>().Stop("idle2");
					StartCoroutine("enemyattack2");
				}
				if(deathcount2 == 3){
					StopCoroutine("enemyattack2");
					attacktime2 = false;
				}
			}
			}
			// Unlike slot one, this release happens only while enemy2 is alive.
			if(ds3 >6 && deathcount2==0){
				ele2 = false;
					print ("ssssssssssssssssssssssssss"+deathcount);
				
				enemy2.transform.GetComponent<CharterScript>().enabled = true;
				
				
				enemy2.GetComponent<Animation>().Stop("idle2");
				enemy2.GetComponent<Animation>().CrossFade("walk");
				movetowards2 = false;
				
			}
			if(dis2){
				ds3 = Vector3.Distance (transform.position, enemy2.transform.position);
				if(deathcount2==0){
					enemy2.transform.LookAt (dragon.transform.position);
					
					if(TimeController.heroposition){
						dragon.transform.LookAt (enemy2.transform.position);
					}
				}
			}
			
			if(ds3 >1.1){
				enemycollide2 = false;
				
				
				
				character.transform.position = supermanposition.transform.position;
				character.transform.rotation = supermanposition.transform.rotation;
			}
			
			if(ds3>3.9){
				cameraconvert = false;
				attacktime2 = false;
				enemycollide2 = false;
				dis2 = false;
				
				print ("deathcount"+deathcount2);
				if(deathcount2==0){
					StopCoroutine("enemyattack2");
					attacktime2 = false;
				}
				
			}
			
			if(ds3 >= 0 && ds3 <= 1.1){
				cameraconvert = true;
				if(deathcount2 == 3){
					StopCoroutine("enemyattack2");
					attacktime2 = false;
				}
				
				if(!attacktime2 && deathcount2 == 0){
					
					StartCoroutine("enemyattack2");
				}
				if(deathcount2==0){
					enemycollide2 = true;
					
					if(TimeController.elephanthealthcounter2==1){
						StartCoroutine("elehealthdelay1", enemy2);
						// The hitanimation flags are the same ones slot one uses, so a stage
						// already shown for one enemy is not shown again for the other until a
						// kill resets them.
						if(!hitanimation){
							StartCoroutine("afterhit", enemy2);
							hitanimation = true;
						}
					}
					else if(TimeController.elephanthealthcounter2 == 2){
						StartCoroutine("elehealthdelay2", enemy2);
						if(!hitanimation2){
							StartCoroutine("afterhit", enemy2);
							hitanimation2 = true;
						}
					}
					else if(TimeController.elephanthealthcounter2 == 3){
						deathcount2 = 3f;
						daethcountcheckenemy2 = false;
						StartCoroutine("elehealthdelay3", enemy2);
						StartCoroutine("deathanimation", enemy2);
						// Both slots start this same coroutine, which only waits one second.
						StartCoroutine("enemy1afterdeathposition");
						enemy2.GetComponent<CharacterController>().enabled = false;
						enemy2.GetComponent<BoxCollider>().enabled = false;
						
						character.transform.position = supermanposition.transform.position;
						character.transform.rotation = supermanposition.transform.rotation;
						
						TimeController.elephanthealthcounter2 =0;
						hitanimation = false;
						hitanimation2 = false;
						firearea.counter++;
						print ("sssssssssssssssssss"+firearea.counter);
						
					}
					
				}
			}
		}

		// Each scene index is paired with a kill target. For example, in scene 4 the second kill
		// starts levelCom. The coroutine starts again on every frame the match holds, and each
		// copy opens the success dialog after its delay.
		if (Application.loadedLevel == 3 && firearea.counter==7) {
			StartCoroutine("levelCom");
		}
		if (Application.loadedLevel == 4 && firearea.counter==2) {
			StartCoroutine("levelCom");
		}
		if (Application.loadedLevel == 5 && firearea.counter==3) {
			StartCoroutine("levelCom");
		}
		if (Application.loadedLevel == 6 && firearea.counter==4) {
			StartCoroutine("levelCom");
		}
		if (Application.loadedLevel == 7 && firearea.counter==2) {
			StartCoroutine("levelCom");
		}
		if (Application.loadedLevel == 8 && firearea.counter==5) {
			StartCoroutine("levelCom");
		}
		if (Application.loadedLevel == 9 && firearea.counter==6) {
			StartCoroutine("levelCom");
		}
		if (Application.loadedLevel == 10 && firearea.counter==1) {
			StartCoroutine("levelCom");
		}
		if (Application.loadedLevel == 11 && firearea.counter==3) {
			StartCoroutine("levelCom");
		}
		if (Application.loadedLevel == 12 && firearea.counter==3) {
			StartCoroutine("levelCom");
		}
		if (Application.loadedLevel == 13 && firearea.counter==8) {
			StartCoroutine("levelCom");
		}
		if (Application.loadedLevel == 14 && firearea.counter==9) {
			StartCoroutine("levelCom");
		}
		if (Application.loadedLevel == 15 && firearea.counter==3) {
			StartCoroutine("levelCom");
		}
		if (Application.loadedLevel == 16 && firearea.counter==9) {
			StartCoroutine("levelCom");
		}
		if (Application.loadedLevel == 17 && firearea.counter==9) {
			StartCoroutine("levelCom");
		}
	}

	/// <summary>
	/// Waits 4 scaled seconds, then freezes time and opens the success dialog through the
	/// GameDialogs on the MainCamera-tagged object.
	/// </summary>
	IEnumerator levelCom(){
		yield return new WaitForSeconds(4);
		
		Time.timeScale = 0f;
		GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
	}

	void OnTriggerEnter(Collider other){


	}
	
	/// <summary>
	/// Runs when this object's CharacterController moves into a collider, and picks an action by
	/// the collider's name or tag.
	/// </summary>
	void OnControllerColliderHit(ControllerColliderHit hit){

        // The destinationPaid flag is static and is set once, so the goal pays its 100 cash into the
        // "myCash" PlayerPrefs key only one time per level load.
        if (hit.collider.name == "destination")
        {
            Debug.Log(hit.collider.name);
            if (!CollisionDetection.destinationPaid)
            {
                PlayerPrefs.SetInt("myCash", PlayerPrefs.GetInt("myCash") + 100);
                tmCash.text = PlayerPrefs.GetInt("myCash").ToString();
                CollisionDetection.destinationPaid = true;

                Time.timeScale = 0;
                GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
                controls.SetActive(false);
            }
        }

        // The touched object replaces the enemy field, so the "enemy1" touched most recently
        // becomes slot one's target. Turning off its CharterScript hands its movement to Update.
        if (hit.collider.name == "enemy1")
        {
            print("enemy1");
			// Only the first contact after a kill, or after Start, resets the death state and the
			// health counter; later touches on the same live enemy keep its damage.
			if(!daethcountcheckenemy1){
				deathcount = 0;
				daethcountcheckenemy1 = true;
				TimeController.elephanthealthcounter =0;
			}

            ele1 = true;

            dis = true;
			
			enemycollide = true;
			
			
			movetowards = true;
			
			enemy = hit.collider.gameObject;
			
			hit.collider.transform.GetComponent<CharterScript>().enabled = false;
			
			hit.collider.GetComponent<Animation>().Stop("walk");
			hit.collider.GetComponent<Animation>().CrossFade("idle2");
		}

		// Same capture for slot two, using the "2" counters, flags and fields.
		if (hit.collider.name == "enemy2")
		{
			print("enemy2");
			if(!daethcountcheckenemy2){
				deathcount2 = 0;
				daethcountcheckenemy2 = true;
				TimeController.elephanthealthcounter2 =0;
			}
			
			ele2 = true;
			
			dis2 = true;
			
			enemycollide2 = true;
			
			movetowards2 = true;
			
			enemy2 = hit.collider.gameObject;
			
			hit.collider.transform.GetComponent<CharterScript>().enabled = false;
			
			hit.collider.GetComponent<Animation>().Stop("walk");
			hit.collider.GetComponent<Animation>().CrossFade("idle2");
		}
		
		// A "fail" tag ends the level at once: failed dialog, time stopped and controls hidden.
		if(hit.collider.tag == "fail"){
			GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Failed();
			Time.timeScale = 0;
			controls.SetActive(false);
		}
	}

	/// <summary>
	/// After 3 seconds this turns joystickobj and the camera's JoystickEvent back on and clears
	/// countbool.
	/// </summary>
	IEnumerator joystickdelay(){
		yield return new WaitForSeconds(3);
		joystickobj.SetActive(true);
		GameObject.FindWithTag("MainCamera").GetComponent<JoystickEvent>().enabled = true;
		countbool = false;
	}

	/// <summary>
	/// Starts after 0.8 seconds, in step with the elehealthdelay coroutines' delay, and plays a 0.3
	/// second hit reaction. attackchecker stays true for that whole span of about 1.1 seconds.
	/// </summary>
	IEnumerator afterhit(GameObject enemy){
		attackchecker = true;
		yield return new WaitForSeconds(.8f);
		enemy.transform.GetComponent<Animation>().Stop("idle2");
		enemy.transform.GetComponent<Animation>().CrossFade("hit");
		GetComponent<AudioSource> ().clip = hitsound2;
		GetComponent<AudioSource> ().PlayOneShot (hitsound2);
		yield return new WaitForSeconds(.3f);
		enemy.transform.GetComponent<Animation>().Stop("hit");
		enemy.transform.GetComponent<Animation>().CrossFade("idle2");
		attackchecker = false;
	}
	
	/// <summary>
	/// The 0.8 second wait matches elehealthdelay3, so the death animation and the last recolor
	/// happen together.
	/// </summary>
	IEnumerator deathanimation(GameObject enemy){
		yield return new WaitForSeconds(.8f);
		enemy.GetComponent<Animation>().CrossFade("death");
		GetComponent<AudioSource> ().clip = hitsound2;
		GetComponent<AudioSource> ().PlayOneShot (hitsound2);
		yield return new WaitForSeconds(1f);
	}
	
	IEnumerator enemy1afterdeathposition(){
		yield return new WaitForSeconds(1f);
	}

	/// <summary>
	/// After 0.8 seconds the first child's material is swapped; stages 2 and 3 use child 1 and
	/// child 2, so the enemy needs at least three children. The debris spawns at the position
	/// object, not at the enemy.
	/// </summary>
	IEnumerator elehealthdelay1(GameObject enemy){
		yield return new WaitForSeconds(.8f);
		ele = enemy.transform.GetChild(0).gameObject;
		ele.GetComponent<Renderer>().material = theNewMaterial;
		if(!chunks1){
			chunks1 = true;
			clone = Instantiate(chunks,position.transform.position,position.transform.rotation)as GameObject;
		}
	}

	IEnumerator elehealthdelay2(GameObject enemy){
		yield return new WaitForSeconds(.8f);
		ele = enemy.transform.GetChild(1).gameObject;
		ele.GetComponent<Renderer>().material = theNewMaterial;
		if(!chunks2){
			chunks2 = true;
			clone = Instantiate(chunks,position.transform.position,position.transform.rotation)as GameObject;
		}
	}
	
	IEnumerator elehealthdelay3(GameObject enemy){
		yield return new WaitForSeconds(.8f);
		ele = enemy.transform.GetChild(2).gameObject;
		ele.GetComponent<Renderer>().material = theNewMaterial;
		if(!chunks3){
			chunks3 = true;
			clone = Instantiate(chunks,position.transform.position,position.transform.rotation)as GameObject;
		}
	}

	/// <summary>
	/// Five cycles of about 7.5 seconds each (2 + 3 + 1.5 + 1), about 37.5 seconds in all, and each
	/// cycle can cost one life through herohit. It reads the enemy field each time, so a newly
	/// captured enemy takes over a running loop.
	/// </summary>
	IEnumerator enemyattack(){
		for(int i = 0;i<5;i++){
			attacktime = true;
			enemy.GetComponent<Animation>().CrossFade("idle2");
			yield return new WaitForSeconds(2f);
			enemy.transform.GetComponent<Animation>().Stop("idle2");
			yield return new WaitForSeconds(3f);
			print ("enemy collide"+enemycollide);
			heart = true;
			StartCoroutine("herohit", enemy);
			print ("count"+count);
			yield return new WaitForSeconds(1.5f);
			enemy.transform.GetComponent<Animation>().Stop("attack1");
			enemy.transform.GetComponent<Animation>().CrossFade("idle2");
			yield return new WaitForSeconds(1f);
			// No yield follows this line, so the next cycle sets attacktime true again in the same
			// frame. Only after the fifth cycle does it stay false, which lets Update start a new
			// loop.
			attacktime = false;
		}
		attacktime = false;
		
	}

	/// <summary>
	/// Same five-cycle loop for slot two. It uses attacktime2 and enemy2 but shares heart, count
	/// and herohit with slot one.
	/// </summary>
	IEnumerator enemyattack2(){
		for(int i = 0;i<5;i++){
			attacktime2 = true;
			enemy2.GetComponent<Animation>().CrossFade("idle2");
			yield return new WaitForSeconds(2f);
			enemy2.transform.GetComponent<Animation>().Stop("idle2");
			yield return new WaitForSeconds(3f);
			print ("enemy collide"+enemycollide);
			heart = true;
			StartCoroutine("herohit", enemy2);
			print ("count"+count);
			yield return new WaitForSeconds(1.5f);
			enemy2.transform.GetComponent<Animation>().Stop("attack1");
			enemy2.transform.GetComponent<Animation>().CrossFade("idle2");
			yield return new WaitForSeconds(1f);
			attacktime2 = false;
		}
		attacktime2 = false;
		
	}

	/// <summary>
	/// The enemy's strike lands 0.8 seconds after its attack animation starts. With count 0, for
	/// example, playerLife[0] is hidden and count becomes 1.
	/// </summary>
	IEnumerator herohit(GameObject enemy){
		enemy.transform.GetComponent<Animation>().CrossFade("attack1");
		yield return new WaitForSeconds(.8f);
		if(heart && count < playerLife.Length){
			playerLife[count++].SetActive(false);
			anim = dragon.gameObject.GetComponent<Animation>();
			dragon.transform.GetComponent<Animation>().CrossFade("hit");
			// The hit clip plays at a fifth of its normal speed, and this needs a clip named "hit"
			// on the dragon.
			anim["hit"].speed = 0.2f;
			yield return new WaitForSeconds(.5f);
		print(count);
		// Idle comes back only while count is 4 or less, so the fifth hit leaves the dragon in its
		// hit pose until lvlfailed's death animation.
		if(count<=4){
			dragon.transform.GetComponent<Animation>().CrossFade("idle");
		}
		
		GetComponent<AudioSource> ().clip = hitsound2;
		GetComponent<AudioSource> ().PlayOneShot (hitsound2);
		heart = false;
		}
	}
	Animation anim;
	/// <summary>
	/// Hides the controls and fire objects and plays the dragon's death animation. The 5 second
	/// wait runs on scaled time, so it must finish before timeScale is set to 0.
	/// </summary>
	IEnumerator lvlfailed(){
		joysticks.SetActive(false);
		fire1.SetActive(false);
		fire2.SetActive(false);
		fire3.SetActive(false);
		dragon.GetComponent<Animation>().CrossFade("death");
		yield return new WaitForSeconds(5f);
		Time.timeScale = 0;
		GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Failed();
	}
	
	/// <summary>
	/// The hit sound plays half a second after TimeController raises its hitsound flag.
	/// </summary>
	IEnumerator punchsound(){
		yield return new WaitForSeconds(.5f);
		GetComponent<AudioSource> ().clip = hitsound;
		GetComponent<AudioSource> ().PlayOneShot (hitsound);
		
	}

	/// <summary>
	/// Only leaving a collider tagged "ground" does anything here, and that is a log line.
	/// </summary>
	void OnCollisionExit(Collision col){
		if(col.collider.tag == "ground"){
			print ("helllooooo");
		}
		if(col.collider.name == "Cubehelisound"){
		}
		
	} 
}
