/*
 * Runs one level: a countdown timer, click handling through a camera raycast, and a set of attack
 * buttons that play the dragon's attack animation and tally hits on enemies. Each frame, Update
 * turns the mouse position into a ray, compares the clicked collider against the assigned button
 * objects, and reacts. The attack paths share timing flags that coroutines clear after fixed
 * delays, so a button is ignored until its coroutine finishes. Hit tallies and flags are public
 * statics that other scripts read or raise, so Start resets them when the scene loads. When the
 * countdown drops below zero, the failed dialog opens and time scale is set to zero.
 */
using UnityEngine;
using System.Collections;

public class TimeController : MonoBehaviour {
	
	public GameObject excavator1;
	public GameObject dumper;
	public GameObject fixCrane;
	public GameObject fixAnim;
	public GameObject roof;
	public GameObject mycrane;
	public AudioClip punch;

public GameObject axe;
public GameObject rod;
	
	public TextMesh timeTM;
	
	// for timer
	public float timeToCompleteLevel;

	
	// for check the timeover condition
	public static bool isTimeOver;
	/// <summary>
	/// Set when the pause button is clicked; while true, Update does not decrease the countdown.
	/// </summary>
	public static bool isGamePaused;

	/// <summary>
	/// True from a click on the fire button until the next Start; while true, further clicks on
	/// that button do nothing.
	/// </summary>
	public static bool tankfire;

	public GameObject buttonPaused;
	public GameObject diggerIcon;
	public GameObject pizzaboy;
	public GameObject BtnPlay;
	public GameObject controls;
	public GameObject camerabtn;
	public GameObject fire;
	public GameObject firepause;
	public GameObject fire1;
	public GameObject fire2;
	public GameObject fire3;
	public GameObject dragon;
	public GameObject elephant1;
	
	public GameObject elephanthealth1;

	public GameObject elephanthealth2;
	public GameObject elephanthealth3;
	public GameObject elephanthealthredline;
	public GameObject fireparticles;

	public static int cameracounter=1;

	// raycast
	public Camera cam;
	RaycastHit hit;
	Ray ray;
	/// <summary>
	/// Set true when an attack button is used, and set back to false by attackdelay, attack2delaaay
	/// or punchoff after their waits.
	/// </summary>
	public static bool heroposition;
	static bool digCount;
	public static bool digCount2;
	public static bool levelCompl;
	public GameObject gamecontrol;
	bool checkIt;
	public static int counter=1;
	private bool elephantdeath;

	/// <summary>
	/// Shared gate for dealing damage: all three attack buttons and muka check it, set it true when
	/// they land a hit, and atttack2pause clears it two seconds later.
	/// </summary>
	private bool attack2delay;

	/// <summary>
	/// Indexed by the loaded scene's build index, so it needs an entry for every scene index that
	/// uses this component, or indexing throws. A zero entry makes the countdown go below zero on
	/// the first unpaused frame, which opens the failed dialog at once.
	/// </summary>
	[SerializeField] private int[] timeToCompleteLevels = new int[]{180, 0, 0,200,200,200,300,400,400,400,400,500,500,500,500,500,500,500,500,1000,1000,1000};
	/// <summary>
	/// Lockout for the fire3 and fire1 buttons, held true for two seconds by attackdelay.
	/// </summary>
	public static bool attacksdelay;
	/// <summary>
	/// Lockout for the fire2 button, held true for two seconds by attack2delaaay.
	/// </summary>
	public static bool attack2delay2;
	
	
	
	/// <summary>
	/// True only during a frame in which an attack landed, because Update sets it back to false at
	/// the start of every frame.
	/// </summary>
	public static bool dragnposition;
	
	public static float ds2=0;
	
	/// <summary>
	/// Hit tallies: each one goes up by one for every landed attack while the matching
	/// CollisionDetection flag is true.
	/// </summary>
	public static int elephanthealthcounter;
	public static int elephanthealthcounter2;
	public static int elephanthealthcounter3;
	public static int elephanthealthcounter4;
	public static int elephanthealthcounter5;
	public static int elephanthealthcounter6;
	public static int elephanthealthcounter7;
	public static int elephanthealthcounter8;
	public static int elephanthealthcounter9;
	public static int elephanthealthcounter10;
	public static int elephanthealthcounter11;
	public static int elephanthealthcounter12;
	
	public static int enehealthcounter1;
	
	public GameObject maincamera2;
	public static bool hitsound;

	public GameObject wallCrane;
	public GameObject wallCrane2;

	// Use this for initialization
	void Start () {
		// Loads an interstitial in advance so it is ready to show when the pause button is
		// clicked.
		ChartboostSDK.Chartboost.cacheInterstitial (ChartboostSDK.CBLocation.Default);	

		// Static fields keep their values across scene loads, so every shared flag and tally is
		// reset here when a level starts.
		hitsound=false;
		tankfire=false;
		heroposition=false;
		attack2delay2=false;
		elephantdeath = false;
		attack2delay = false;
		attacksdelay =false;

		elephanthealthcounter=0;
		elephanthealthcounter2=0;
		elephanthealthcounter3=0;
		elephanthealthcounter4=0;
		elephanthealthcounter5=0;
		elephanthealthcounter6=0;
		elephanthealthcounter7=0;
		elephanthealthcounter8=0;
		elephanthealthcounter9=0;
		elephanthealthcounter10=0;
		elephanthealthcounter11=0;
		elephanthealthcounter12=0;
		
		enehealthcounter1=0;
		digCount= false;
		digCount2=false;
		levelCompl=false;
		// Example: scene index 0 starts the countdown at 180 seconds.
		timeToCompleteLevel=timeToCompleteLevels[Application.loadedLevel];
		checkIt=false;

		counter = 1;
		
		// initilize false
		isTimeOver = false;
		
		isGamePaused = false;
	}
	
	// Update is called once per frame
	void Update () {
		// Reset before the click is handled, so other scripts see true only for the frame an
		// attack lands.
		dragnposition=false;
		// Another script raises this flag. Handling it here shows the player and controls, tells
		// the main camera to retarget, and clears the flag so this runs once each time the flag is
		// raised.
		if(heicalcollision.pizzaboy){
			pizzaboy.SetActive(true);
			controls.SetActive(true);
			GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetTar");
			heicalcollision.pizzaboy=false;	
		}

		// The Android back key leaves the level by loading scene index 2.
		if ((Input.GetKeyUp(KeyCode.Escape)) && (Application.platform == RuntimePlatform.Android)) {
			Application.LoadLevel(2);
		}
		// The ray is rebuilt every frame, but it is only cast when the left button goes down in
		// this frame.
		ray = cam.ScreenPointToRay(Input.mousePosition);
		// set raycast where to work
		if (Input.GetMouseButtonDown(0) && Physics.Raycast(ray, out hit)){
			// get the object of pause



			if (hit.collider.gameObject == buttonPaused) {
				// Time scale zero stops physics and WaitForSeconds coroutines. The countdown is
				// already held back by isGamePaused.
				GetComponent<GameDialogs> ().Dia_Paused ( true );
				isGamePaused = true;
				ChartboostSDK.Chartboost.showInterstitial (ChartboostSDK.CBLocation.Default);
				Time.timeScale = 0;
			} 

			if(hit.collider.gameObject == BtnPlay) {
				GetComponent<lvlStart>().Btn_Play();
			}

			// The flag is set before the coroutine starts so the button can't fire twice.
			// tankfiree swaps the button for its paused version for 9.5 seconds.
			if (tankfire == false && hit.collider.gameObject == fire) {
				tankfire=true;
				StartCoroutine("tankfiree");
			} 

			// The two-second lockout starts on any click that hits a collider while the flag is
			// clear, not only on clicks on fire2. During that time fire2 clicks are ignored.
			if (attack2delay2 == false) {
				StartCoroutine ("attack2delaaay");
				if (hit.collider.gameObject == fire2) {
					axe.SetActive(true);
					rod.SetActive (false);
					heroposition = true;
					// Damage is counted only when the shared gate is open. The animation in the
					// else case still returns to idle through the attack2 coroutine.
					if (attack2delay == false) {
						dragnposition = true;
						dragon.GetComponent<Animation> ().CrossFade ("attack2");
						// Each enemy has its own collision flag and tally, so one attack can add
						// to several tallies if several flags are true together.
						if (CollisionDetection.enemycollide == true) {
									elephanthealthcounter += 1;
									print ("counter1  " + elephanthealthcounter);
								}
						if (CollisionDetection.enemycollide2 == true) {
									elephanthealthcounter2 += 1;
									print ("counter2  " + elephanthealthcounter2);
								}
						if (CollisionDetection.enemycollide3 == true) {
									elephanthealthcounter3 += 1;
									print ("counter3  " + elephanthealthcounter3);
								}
						
						if (CollisionDetection.enemycollide4 == true) {
									elephanthealthcounter4 += 1;
									print ("counter4  " + elephanthealthcounter4);
								}
						
						if (CollisionDetection.enemycollide5 == true) {
									elephanthealthcounter5 += 1;
									print ("counter5  " + elephanthealthcounter5);
								}
						if (CollisionDetection.enemycollide6 == true) {
									elephanthealthcounter6 += 1;
									print ("counter6  " + elephanthealthcounter6);
								}
						if (CollisionDetection.enemycollide7 == true) {
									elephanthealthcounter7 += 1;
									print ("counter7  " + elephanthealthcounter7);
								}
						if (CollisionDetection.enemycollide8 == true) {
									elephanthealthcounter8 += 1;
									print ("counter8  " + elephanthealthcounter8);
								}
						if (CollisionDetection.enemycollide9 == true) {
									elephanthealthcounter9 += 1;
									print ("counter9  " + elephanthealthcounter9);
								}
						if (CollisionDetection.enemycollide10 == true) {
									elephanthealthcounter10 += 1;
									print ("counter10  " + elephanthealthcounter10);
								}
						if (CollisionDetection.enemycollide11 == true) {
									elephanthealthcounter11 += 1;
									print ("counter11  " + elephanthealthcounter11);
								}

						if (CollisionDetection.enemycollide12 == true) {
									elephanthealthcounter12 += 1;
									print ("counter12  " + elephanthealthcounter12);
								}

						if (CollisionDetection.enecollide1 == true) {
							enehealthcounter1 += 1;
							print ("counter12  " + enehealthcounter1);
						}

						elephantdeath = true;
						attack2delay = true;
						// Coroutines are started by method name here, so renaming a coroutine
						// method stops it from running without any compile error.
						StartCoroutine ("atttack2pause");
					}
					// Crossfades back to idle after 2.1 seconds, whether or not damage was dealt.
					StartCoroutine ("attack2");
				}
			}
			
			// fire3 and fire1 share this one lockout, so using either one blocks both for two
			// seconds.
			if(attacksdelay == false){
				StartCoroutine("attackdelay");
			
			if (hit.collider.gameObject == fire3) {
				axe.SetActive(false);
				rod.SetActive(true);
				print("Fire3");
				heroposition = true;
				if (attack2delay == false) {
					dragnposition = true;
					dragon.GetComponent<Animation> ().CrossFade ("attack2");
					if (CollisionDetection.enemycollide == true) {
						elephanthealthcounter += 1;
						print ("counter1  " + elephanthealthcounter);
						// In this path only a hit on the first enemy plays the punch clip.
						GetComponent<AudioSource>().clip =  punch;

						GetComponent<AudioSource>().Play();
					}
					if (CollisionDetection.enemycollide2 == true) {
						elephanthealthcounter2 += 1;
						print ("counter2  " + elephanthealthcounter2);
					}
					if (CollisionDetection.enemycollide3 == true) {
						elephanthealthcounter3 += 1;
						print ("counter3  " + elephanthealthcounter3);
					}
					
					if (CollisionDetection.enemycollide4 == true) {
						elephanthealthcounter4 += 1;
						print ("counter4  " + elephanthealthcounter4);
					}
					
					if (CollisionDetection.enemycollide5 == true) {
						elephanthealthcounter5 += 1;
						print ("counter5  " + elephanthealthcounter5);
					}
					if (CollisionDetection.enemycollide6 == true) {
						elephanthealthcounter6 += 1;
						print ("counter6  " + elephanthealthcounter6);
					}
					if (CollisionDetection.enemycollide7 == true) {
						elephanthealthcounter7 += 1;
						print ("counter7  " + elephanthealthcounter7);
					}
					if (CollisionDetection.enemycollide8 == true) {
						elephanthealthcounter8 += 1;
						print ("counter8  " + elephanthealthcounter8);
					}
					if (CollisionDetection.enemycollide9 == true) {
						elephanthealthcounter9 += 1;
						print ("counter9  " + elephanthealthcounter9);
					}
					if (CollisionDetection.enemycollide10 == true) {
						elephanthealthcounter10 += 1;
						print ("counter10  " + elephanthealthcounter10);
					}
					if (CollisionDetection.enemycollide11 == true) {
						elephanthealthcounter11 += 1;
						print ("counter11  " + elephanthealthcounter11);
					}
					
					if (CollisionDetection.enemycollide12 == true) {
						elephanthealthcounter12 += 1;
						print ("counter12  " + elephanthealthcounter12);
					}

					if (CollisionDetection.enecollide1 == true) {
						enehealthcounter1 += 1;
						print ("counter13  " + enehealthcounter1);
					}
					
					elephantdeath = true;
					attack2delay = true;
					StartCoroutine ("atttack2pause");
				}
				// Returns the dragon to idle after 1.8 seconds.
				StartCoroutine ("attack3");
			}

			// Same hit counting as fire3 but shows neither weapon, and sets hitsound so other code
			// can play the sound.
			if (hit.collider.gameObject == fire1) {
				axe.SetActive(false);
				rod.SetActive(false);
				print("Fire1");
				hitsound=true;
				heroposition = true;
				if (attack2delay == false) {
					dragnposition = true;
					dragon.GetComponent<Animation> ().CrossFade ("attack2");
					if (CollisionDetection.enemycollide == true) {
						elephanthealthcounter += 1;
						print ("counter1  " + elephanthealthcounter);
					}
					if (CollisionDetection.enemycollide2 == true) {
						elephanthealthcounter2 += 1;
						print ("counter2  " + elephanthealthcounter2);
					}
					if (CollisionDetection.enemycollide3 == true) {
						elephanthealthcounter3 += 1;
						print ("counter3  " + elephanthealthcounter3);
					}
					
					if (CollisionDetection.enemycollide4 == true) {
						elephanthealthcounter4 += 1;
						print ("counter4  " + elephanthealthcounter4);
					}
					
					if (CollisionDetection.enemycollide5 == true) {
						elephanthealthcounter5 += 1;
						print ("counter5  " + elephanthealthcounter5);
					}
					if (CollisionDetection.enemycollide6 == true) {
						elephanthealthcounter6 += 1;
						print ("counter6  " + elephanthealthcounter6);
					}
					if (CollisionDetection.enemycollide7 == true) {
						elephanthealthcounter7 += 1;
						print ("counter7  " + elephanthealthcounter7);
					}
					if (CollisionDetection.enemycollide8 == true) {
						elephanthealthcounter8 += 1;
						print ("counter8  " + elephanthealthcounter8);
					}
					if (CollisionDetection.enemycollide9 == true) {
						elephanthealthcounter9 += 1;
						print ("counter9  " + elephanthealthcounter9);
					}
					if (CollisionDetection.enemycollide10 == true) {
						elephanthealthcounter10 += 1;
						print ("counter10  " + elephanthealthcounter10);
					}
					if (CollisionDetection.enemycollide11 == true) {
						elephanthealthcounter11 += 1;
						print ("counter11  " + elephanthealthcounter11);
					}
					
					if (CollisionDetection.enemycollide12 == true) {
						elephanthealthcounter12 += 1;
						print ("counter12  " + elephanthealthcounter12);
					}

					if (CollisionDetection.enecollide1 == true) {
						enehealthcounter1 += 1;
						print ("counter13  " + enehealthcounter1);
					}
					
					elephantdeath = true;
					attack2delay = true;
					StartCoroutine ("atttack2pause");
				}
				StartCoroutine ("attack11");
			}
			}
			
			// The clicked crane is hidden and fixcran waits for the fix animation clip before the
			// repaired crane appears.
			if (hit.collider.gameObject == fixCrane) {
				fixAnim.GetComponent<Animation>().Play();
				hit.collider.gameObject.SetActive(false);
				StartCoroutine("fixcran");
			} 
			
			// Clicking a collider tagged digger has the same effect as the pizzaboy flag above,
			// and also hides the digger icon.
			if (hit.collider.tag == "digger") {
				diggerIcon.SetActive(false);
				
				pizzaboy.SetActive(true);
				controls.SetActive(true);
				GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetTar");
			}
		}
		// timer count
		
		if(timeToCompleteLevel >= 0 && !isGamePaused)
		{
			// Time.deltaTime is zero while time scale is zero, so the countdown also stops after a
			// timeout.
			timeToCompleteLevel -= Time.deltaTime;
		}

		// isTimeOver makes this run once. It also stops time so the level can't go on behind the
		// dialog.
		if(timeToCompleteLevel < 0 && !isTimeOver)
		{
			// dialog box must be appear here
			GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Failed();
			isTimeOver = true;
			Time.timeScale = 0;
		}

		// The cast truncates toward zero: 179.6 shows as "179/180", and -0.3 shows as "0/180".
		timeTM.text = ((int)timeToCompleteLevel).ToString()+"/"+timeToCompleteLevels[Application.loadedLevel].ToString();
	}

	/// <summary>
	/// Public entry for the fire1 attack, separate from the raycast path. It skips the attacksdelay
	/// lockout and hides fire1 until punchoff shows it again 2.2 seconds later.
	/// </summary>
	public void muka(){
		fire1.SetActive(false);
		// When the camera has been switched, the second camera retargets and the controls are
		// hidden. punchoff sends SetTar2 and shows the controls again.
		if(CollisionDetection.cameraconvert==true){
			maincamera2.SendMessageUpwards("SetTar");
			controls.SetActive(false);
		}
		StartCoroutine ("punchoff");
		axe.SetActive(false);
		rod.SetActive(false);
		print("Fire1");
		hitsound=true;
		heroposition = true;
		if (attack2delay == false) {
			dragnposition = true;
			dragon.GetComponent<Animation> ().CrossFade ("attack2");
			if (CollisionDetection.enemycollide == true) {
				elephanthealthcounter += 1;
				print ("counter1  " + elephanthealthcounter);
			}
			if (CollisionDetection.enemycollide2 == true) {
				elephanthealthcounter2 += 1;
				print ("counter2  " + elephanthealthcounter2);
			}
			if (CollisionDetection.enemycollide3 == true) {
				elephanthealthcounter3 += 1;
				print ("counter3  " + elephanthealthcounter3);
			}
			
			if (CollisionDetection.enemycollide4 == true) {
				elephanthealthcounter4 += 1;
				print ("counter4  " + elephanthealthcounter4);
			}
			
			if (CollisionDetection.enemycollide5 == true) {
				elephanthealthcounter5 += 1;
				print ("counter5  " + elephanthealthcounter5);
			}
			if (CollisionDetection.enemycollide6 == true) {
				elephanthealthcounter6 += 1;
				print ("counter6  " + elephanthealthcounter6);
			}
			if (CollisionDetection.enemycollide7 == true) {
				elephanthealthcounter7 += 1;
				print ("counter7  " + elephanthealthcounter7);
			}
			if (CollisionDetection.enemycollide8 == true) {
				elephanthealthcounter8 += 1;
				print ("counter8  " + elephanthealthcounter8);
			}
			if (CollisionDetection.enemycollide9 == true) {
				elephanthealthcounter9 += 1;
				print ("counter9  " + elephanthealthcounter9);
			}
			if (CollisionDetection.enemycollide10 == true) {
				elephanthealthcounter10 += 1;
				print ("counter10  " + elephanthealthcounter10);
			}
			if (CollisionDetection.enemycollide11 == true) {
				elephanthealthcounter11 += 1;
				print ("counter11  " + elephanthealthcounter11);
			}
			
			if (CollisionDetection.enemycollide12 == true) {
				elephanthealthcounter12 += 1;
				print ("counter12  " + elephanthealthcounter12);
			}

			if (CollisionDetection.enecollide1 == true) {
				enehealthcounter1 += 1;
				print ("counter13  " + enehealthcounter1);
			}
			
			elephantdeath = true;
			attack2delay = true;
			StartCoroutine ("atttack2pause");
		}
		StartCoroutine ("attack11");
	}

	/// <summary>
	/// Stops the punch clip by name before crossfading to idle, after 1.8 seconds.
	/// </summary>
	IEnumerator attack11 (){
		yield return new WaitForSeconds (1.8f);
		dragon.GetComponent<Animation> ().Stop ("punch");
		dragon.GetComponent<Animation> ().CrossFade ("idle");
	}
	
	IEnumerator attack2 (){
		yield return new WaitForSeconds (2.1f);
		dragon.GetComponent<Animation> ().CrossFade ("idle");
	}
	
	IEnumerator attack3 (){
		yield return new WaitForSeconds (1.8f);
		dragon.GetComponent<Animation> ().CrossFade ("idle");
	}

	/// <summary>
	/// Clears heroposition as well as the lockout, so an attack's hero position lasts two seconds.
	/// </summary>
	IEnumerator attackdelay (){
		attacksdelay=true;
		print ("attack pause");
		yield return new WaitForSeconds (2f);
		attacksdelay = false;
		print ("attack resume");
		heroposition = false;
	}

	/// <summary>
	/// Same two-second pattern as attackdelay, for the fire2 lockout flag.
	/// </summary>
	IEnumerator attack2delaaay (){
		attack2delay2=true;
		print ("attack pauseeeeeeeeeeeeeeeeeeeee");
		yield return new WaitForSeconds (2f);
		attack2delay2 = false;
		print ("attack resumeeeeeee");
		heroposition = false;
	}
	
	IEnumerator lifebar (){
		yield return new WaitForSeconds (1.1f);
		elephanthealthredline.SetActive (false);
	}
	
	/// <summary>
	/// Reopens the shared damage gate two seconds after a hit is counted.
	/// </summary>
	IEnumerator atttack2pause(){
		yield return new WaitForSeconds (2f);
		attack2delay = false;
	}

	/// <summary>
	/// Undoes what muka did: shows the button and controls again, tells the second camera SetTar2,
	/// and clears heroposition.
	/// </summary>
	IEnumerator punchoff(){

		yield return new WaitForSeconds (2.2f);
		fire1.SetActive(true);
		controls.SetActive (true);
		maincamera2.SendMessageUpwards("SetTar2");
		heroposition = false;
		}
	
	/// <summary>
	/// Waits while the fix animation's clip plays, then the repaired crane takes its place.
	/// </summary>
	IEnumerator fixcran(){
		yield return new WaitForSeconds (fixAnim.GetComponent<Animation>().clip.length);
		fixAnim.SetActive (false);
		mycrane.SetActive (true);
	}

	/// <summary>
	/// Shows firepause in place of the fire button for 9.5 seconds, then puts the fire button back.
	/// </summary>
	IEnumerator tankfiree(){
		fire.SetActive (false);
		firepause.SetActive(true);
		yield return new WaitForSeconds (9.5f);
		fire.SetActive (true);
		firepause.SetActive (false);
	}
	
	IEnumerator Delay (float t)
	{
		yield return new WaitForSeconds (t);
		GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_TimesUp();
	}
}
