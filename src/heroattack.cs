/*
 * Runs the hero's melee combat against up to ten enemies. Each frame, Update casts three short
 * rays (front, right and left) from raycube and stores any hit tagged "Enemy" in Enemy, Enemy_2
 * and Enemy_3. The punch and kick buttons call punchButton or kickButton, which hide the current
 * combo button and start puncing or kicking; those coroutines play the next attack clip and add
 * one to the static eneCounter of each enemy found in a slot. Update turns those counts into
 * material swaps and, on the third hit, a death sequence that raises EnemyCount, which is checked
 * against a per-scene threshold to start lvlcomplete. The static counters and flags outlive scene
 * loads, so Start resets them all.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/////////////////////////////////////////////////////////Hero Raycast Attack/////////////////////////////////////////////////////////////

public class heroattack: MonoBehaviour{
	
	/// <summary>
	/// Landed-hit counts, one per enemy. puncing and kicking add one per blow, and Update reads
	/// them: 1 and 2 recolor one child each, and 3 triggers death and pins the count to 5 so the
	/// death branch no longer matches.
	/// </summary>
	public static int eneCounter1 = 0;
	public static int eneCounter2 ;
	public static int eneCounter3;
	public static int eneCounter4;
	public static int eneCounter5;
	public static int eneCounter6;
	public static int eneCounter7;
	public static int eneCounter8;
	public static int eneCounter9;
	public static int eneCounter10;
	/// <summary>
	/// MainCamera gets the SetTar, SetTar2 and SetTar4 messages through SendMessageUpwards.
	/// MainCamer1 must carry the GameDialogs and lvlStart components that lvlcomplete and the
	/// level4completion coroutines fetch.
	/// </summary>
	public GameObject MainCamera;
	public GameObject MainCamer1;
	/// <summary>
	/// Each enemy needs an attackingN script, at least three child renderers, a BoxCollider, a
	/// CharterScript, a CharacterController and an Animation component, since Start and Update
	/// fetch all of these without checks.
	/// </summary>
	public GameObject Enemy1;
	public GameObject Enemy2;
	public GameObject Enemy3;
	public GameObject Enemy4;
	public GameObject Enemy5;
	public GameObject Enemy6;
	public GameObject Enemy7;
	public GameObject Enemy8;
	public GameObject Enemy9;
	public GameObject Enemy10;
	public GameObject cam4;
	public GameObject Joystick;
	public GameObject joystick2;
	
	/// <summary>
	/// Six punch buttons, one per punchcounter value from 0 to 5; only the one matching the current
	/// value is hidden on press and re-shown after the attack.
	/// </summary>
	public GameObject punchBtn;
	public GameObject punchbtn2;
	public GameObject punchbtn3;
	public GameObject punchbtn4;
	public GameObject punchbtn5;
	public GameObject punchbtn6;
	
	/// <summary>
	/// Five kick buttons, one per kickcounter value from 0 to 4, handled the same way as the punch
	/// buttons.
	/// </summary>
	public GameObject kickbtn;
	public GameObject kickbtn2;
	public GameObject kickbtn3;
	public GameObject kickbtn4;
	public GameObject kickbtn5;
	
	/// <summary>
	/// Targets from the front, right and left rays in the latest Update, compared by reference with
	/// Enemy1 to Enemy10 when a blow lands.
	/// </summary>
	public GameObject Enemy;
	public GameObject Enemy_2;
	public GameObject Enemy_3;
	
	private RaycastHit hit;
	private RaycastHit lefthit;
	private RaycastHit ritehit;
	private RaycastHit backhit;
	
	/// <summary>
	/// Added to raycube's position to form the origin of each ray.
	/// </summary>
	private Vector3 frontoffSets;
	private Vector3 leftoffSets;
	private Vector3 riteoffSets;
	private Vector3 backoffSets;
	private Ray ray;
	
	/// <summary>
	/// Rays use this object's position and local axes, so rotating it turns all three sensing
	/// directions.
	/// </summary>
	public GameObject raycube;
	/// <summary>
	/// Assigned to a target slot whenever its ray finds nothing tagged "Enemy".
	/// </summary>
	private GameObject empty;

    /// <summary>
    /// Goes on an enemy's child 0 after one hit and child 1 after two, and on children 0 to 2 at
    /// death.
    /// </summary>
    public Material theNewMaterial;

    /// <summary>
    /// Set true once when the matching enemy dies; they are public static for other scripts, and
    /// this class never reads them.
    /// </summary>
    public static bool enemykilled1;
	public static bool enemykilled2;
	public static bool enemykilled3;
	public static bool enemykilled4;
	public static bool enemykilled5;
	public static bool enemykilled6;
	public static bool enemykilled7;
	public static bool enemykilled8;
	public static bool enemykilled9;
	public static bool enemykilled10;
	
	/// <summary>
	/// One-shot guards, so each enemy's death sequence, and its EnemyCount increment, happens once
	/// even though its counter check stays true on later frames.
	/// </summary>
	private static bool b_death1 = false;
	private static bool b_death2 = false;
	private static bool b_death3 = false;
	private static bool b_death4 = false;
	private static bool b_death5 = false;
	private static bool b_death6 = false;
	private static bool b_death7 = false;
	private static bool b_death8 = false;
	private static bool b_death9 = false;
	private static bool b_death10 = false;
	/// <summary>
	/// Guard the three scene-4 sequences so each starts once after its enemy object is gone.
	/// </summary>
	private static bool comp2 =false;
	private static bool comp3 = false;
	private static bool comp4 = false;
	/// <summary>
	/// Set when lvlcomplete starts; it keeps lvlcomplete from starting twice and stops attacks from
	/// sending SetTar2 afterwards.
	/// </summary>
	private static bool b_lvlComplete= false;
	/// <summary>
	/// Number of enemies killed, shown in target each frame and compared with the scene's
	/// threshold.
	/// </summary>
	public static int EnemyCount = 0;
	
	public TextMesh target;
	
	public AudioClip hitsound;
	public AudioClip hitsound2;
	public AudioClip hitsound3;
	
	public GameObject particlesPos;
	public GameObject chunks2;
	private GameObject clone2;
	
	/// <summary>
	/// True from the moment punchparticles spawns clone2 until prticlesMove destroys it; it blocks
	/// a second spawn meanwhile.
	/// </summary>
	private static bool particles = false;
	
	/// <summary>
	/// Positions in the punch cycle (0 to 5) and the kick cycle (0 to 4), which choose both the
	/// attack clip and the button to hide or show.
	/// </summary>
	private static int punchcounter =0;
	private static int kickcounter =0;
	/// <summary>
	/// 1 after sitpos and 0 after standpos; public static so other scripts can read the stance.
	/// </summary>
	public static int sitcounter = 0;
	
	public GameObject sitbtn;
	public GameObject standbtn;
	
	
	// Use this for initialization
	void Start () {
		
		// Static fields keep their values across scene loads, so without these resets kills, hit
		// counts and one-shot guards from an earlier play would carry into the new scene.
		sitcounter = 0;
		b_lvlComplete = false;
		punchcounter = 0;
		kickcounter = 0;
		EnemyCount = 0;
		eneCounter1 = 0;
		eneCounter2 = 0;
		eneCounter3 = 0;
		eneCounter4 = 0;
		eneCounter5 = 0;
		eneCounter6 = 0;
		eneCounter7 = 0;
		eneCounter8 = 0;
		eneCounter9 = 0;
		eneCounter10 = 0;
		
		b_death1 = false;
		b_death2 = false;
		b_death3 = false;
		b_death4 = false;
		b_death5 = false;
		b_death6 = false;
		b_death7 = false;
		b_death8 = false;
		b_death9 = false;
		b_death10 = false;
		
		comp2 = false;
		comp3 = false;
		comp4 = false;
		
		enemykilled1 = false;
		enemykilled2 = false;
		enemykilled3 = false;
		enemykilled4 = false;
		enemykilled5 = false;
		enemykilled6 = false;
		enemykilled7 = false;
		enemykilled8 = false;
		enemykilled9 = false;
		enemykilled10 = false;
		
		// Enables each enemy's attack script again. All ten Enemy fields must be assigned in every
		// scene that uses this, because each line dereferences one.
		Enemy1.transform.GetComponent<attacking>().enabled = true;
		Enemy2.transform.GetComponent<attacking2>().enabled = true;
		Enemy3.transform.GetComponent<attacking3>().enabled = true;
		Enemy4.transform.GetComponent<attacking4>().enabled = true;
		Enemy5.transform.GetComponent<attacking5>().enabled = true;
		Enemy6.transform.GetComponent<attacking6>().enabled = true;
		Enemy7.transform.GetComponent<attacking7>().enabled = true;
		Enemy8.transform.GetComponent<attacking8>().enabled = true;
		Enemy9.transform.GetComponent<attacking9>().enabled = true;
		Enemy10.transform.GetComponent<attacking10>().enabled = true;
		
		
	}
	
	void Update () {
		// While particles is true, a new prticlesMove starts every frame. Each one snaps clone2 to
		// particlesPos 0.1 s later, so the chunks track that point until the first instance
		// reaches its end and destroys them.
		if(particles == true){
			StartCoroutine("prticlesMove");
		}
		
		print ("Enemy1Life " + eneCounter1);
		
		target.text = EnemyCount.ToString();
		// Kill thresholds by build index: 3 and 4 need 3, 5 needs 5, 6 needs 7, 7 and 8 need 4, 9
		// needs 6, 10 needs 8, 11 needs 9, and 12 needs 10. b_lvlComplete is set before
		// StartCoroutine so the sequence starts once.
		if(Application.loadedLevel == 3){
			if(EnemyCount >= 3 && !b_lvlComplete){
				b_lvlComplete = true;
				StartCoroutine("lvlcomplete");
			}
		}
		if(Application.loadedLevel == 4){
			// Unity's object test makes !Enemy2 true once enemyDeath2 has destroyed it, 5 s after
			// the death sequence. Each comp flag then lets the matching scripted sequence start
			// only once.
			if (!Enemy2 && !comp2){
				comp2 = true;
				StartCoroutine("level4completion2");
			}
			if (!Enemy3 && !comp3){
				comp3 = true;
				StartCoroutine("level4completion3");
			}
			if (!Enemy4 && !comp4){
				comp4 = true;
				StartCoroutine("level4completion4");
			}
			if(EnemyCount >= 3 && !b_lvlComplete){
				b_lvlComplete = true;
				StartCoroutine("lvlcomplete");
			}
		}
		if(Application.loadedLevel == 5){
			if(EnemyCount >= 5 && !b_lvlComplete){
				b_lvlComplete = true;
				StartCoroutine("lvlcomplete");
			}
		}
		if(Application.loadedLevel == 6){
			if(EnemyCount >= 7 && !b_lvlComplete){
				b_lvlComplete = true;
				StartCoroutine("lvlcomplete");
			}
		}
		if(Application.loadedLevel == 7 || Application.loadedLevel == 8){
			if(EnemyCount >= 4 && !b_lvlComplete){
				b_lvlComplete = true;
				StartCoroutine("lvlcomplete");
			}
		}
		if(Application.loadedLevel == 9){
			if(EnemyCount >= 6 && !b_lvlComplete){
				b_lvlComplete = true;
				StartCoroutine("lvlcomplete");
			}
		}
		if(Application.loadedLevel == 10){
			if(EnemyCount >= 8 && !b_lvlComplete){
				b_lvlComplete = true;
				StartCoroutine("lvlcomplete");
			}
		}
		if(Application.loadedLevel == 11){
			if(EnemyCount >= 9 && !b_lvlComplete){
				b_lvlComplete = true;
				StartCoroutine("lvlcomplete");
			}
		}
		if(Application.loadedLevel == 12){
			if(EnemyCount >= 10 && !b_lvlComplete){
				b_lvlComplete = true;
				StartCoroutine("lvlcomplete");
			}
		}

        // Between blows the counter stays at 1 or 2, so these material assignments repeat every
        // frame; the visible result is the same.
        if (eneCounter1==1)
        {
            Enemy1.transform.GetChild(0).gameObject.GetComponent<Renderer>().material = theNewMaterial;
        }
        if (eneCounter1 == 2)
        {
            Enemy1.transform.GetChild(1).gameObject.GetComponent<Renderer>().material = theNewMaterial;

        }
        // Example: three blows give 1, 2 and then 3. The count is set to 5, EnemyCount goes up by
        // one and the body is removed 5 s later. This enemy alone uses >=, so the branch is
        // entered every later frame, and b_death1 turns those entries into no-ops.
        if (eneCounter1 >= 3)
        {
            eneCounter1 =5;
            if(!b_death1){
				
				enemykilled1 =true;
				
                Enemy1.transform.GetChild(0).gameObject.GetComponent<Renderer>().material = theNewMaterial;

                Enemy1.transform.GetChild(1).gameObject.GetComponent<Renderer>().material = theNewMaterial;

                Enemy1.transform.GetChild(2).gameObject.GetComponent<Renderer>().material = theNewMaterial;

				// With the BoxCollider and the CharacterController, which is itself a collider,
				// both disabled, the rays stop hitting the body and it drops out of the target
				// slots.
				Enemy1.gameObject.GetComponent<BoxCollider>().enabled = false;
				Enemy1.gameObject.GetComponent<CharterScript>().enabled = false;
				Enemy1.gameObject.GetComponent<CharacterController>().enabled = false;
				
				Enemy1.transform.GetComponent<Animation>().CrossFade("death");
				// Started by name; the coroutine waits before destroying the object, so the death
				// animation can play first.
				StartCoroutine("enemyDeath1");
				EnemyCount++;
				b_death1 = true;
			}
			

		}
        // Enemies 2 to 10 follow the same pattern as Enemy1, but test for exactly 3. Once the
        // count is pinned to 5, further blows raise it to 6, 7 and so on, and none of these
        // branches match again.
        if (eneCounter2 == 1)
        {
            Enemy2.transform.GetChild(0).gameObject.GetComponent<Renderer>().material = theNewMaterial;

        }
        if (eneCounter2 == 2)
        {
            Enemy2.transform.GetChild(1).gameObject.GetComponent<Renderer>().material = theNewMaterial;

        }
        if (eneCounter2 == 3)
        {
            eneCounter2 =5;
			if(!b_death2){
				
				enemykilled2 =true;
				
                Enemy2.transform.GetChild(0).gameObject.GetComponent<Renderer>().material = theNewMaterial;

                Enemy2.transform.GetChild(1).gameObject.GetComponent<Renderer>().material = theNewMaterial;

                Enemy2.transform.GetChild(2).gameObject.GetComponent<Renderer>().material = theNewMaterial;

                Enemy2.gameObject.GetComponent<BoxCollider>().enabled = false;
				Enemy2.gameObject.GetComponent<CharterScript>().enabled = false;
				Enemy2.gameObject.GetComponent<CharacterController>().enabled = false;
				
				Enemy2.transform.GetComponent<Animation>().CrossFade("death");
				StartCoroutine("enemyDeath2");
				EnemyCount++;
				b_death2 = true;
			}
			
		}
		
        if (eneCounter3 == 1)
        {
            Enemy3.transform.GetChild(0).gameObject.GetComponent<Renderer>().material = theNewMaterial;

        }
        if (eneCounter3 == 2)
        {

            Enemy3.transform.GetChild(1).gameObject.GetComponent<Renderer>().material = theNewMaterial;

        }
        if (eneCounter3 == 3)
        {
            eneCounter3 =5;
			if(!b_death3){
				
				enemykilled3 =true;
				
                Enemy3.transform.GetChild(0).gameObject.GetComponent<Renderer>().material = theNewMaterial;

                Enemy3.transform.GetChild(1).gameObject.GetComponent<Renderer>().material = theNewMaterial;

                Enemy3.transform.GetChild(2).gameObject.GetComponent<Renderer>().material = theNewMaterial;

                Enemy3.gameObject.GetComponent<BoxCollider>().enabled = false;
				Enemy3.gameObject.GetComponent<CharterScript>().enabled = false;
				Enemy3.gameObject.GetComponent<CharacterController>().enabled = false;
				
				Enemy3.transform.GetComponent<Animation>().CrossFade("death");
				StartCoroutine("enemyDeath3");
				EnemyCount++;
				b_death3 = true;
			}
			
		}
		
        // Same hit and death handling for Enemy4; in puncing and kicking this enemy plays "react"
        // rather than "hit".
        if (eneCounter4 == 1)
        {
            Enemy4.transform.GetChild(0).gameObject.GetComponent<Renderer>().material = theNewMaterial;

        }
        if (eneCounter4 == 2)
        {
            Enemy4.transform.GetChild(1).gameObject.GetComponent<Renderer>().material = theNewMaterial;

        }
        if (eneCounter4 == 3)
        {
            eneCounter4 =5;
			if(!b_death4){
				
				enemykilled4 =true;
				
                Enemy4.transform.GetChild(0).gameObject.GetComponent<Renderer>().material = theNewMaterial;

                Enemy4.transform.GetChild(1).gameObject.GetComponent<Renderer>().material = theNewMaterial;

                Enemy4.transform.GetChild(2).gameObject.GetComponent<Renderer>().material = theNewMaterial;

                Enemy4.gameObject.GetComponent<BoxCollider>().enabled = false;
				Enemy4.gameObject.GetComponent<CharterScript>().enabled = false;
				Enemy4.gameObject.GetComponent<CharacterController>().enabled = false;
				
				Enemy4.transform.GetComponent<Animation>().CrossFade("death");
				StartCoroutine("enemyDeath4");
				EnemyCount++;
				b_death4 = true;
			}
			
		}
        if (eneCounter5 == 1)
        {

            Enemy5.transform.GetChild(0).gameObject.GetComponent<Renderer>().material = theNewMaterial;

        }
        if (eneCounter5 == 2)
        {

            Enemy5.transform.GetChild(1).gameObject.GetComponent<Renderer>().material = theNewMaterial;
        }
        if (eneCounter5 == 3)
        {
            eneCounter5 =5;
			if(!b_death5){
				
				enemykilled5 =true;
				
                Enemy5.transform.GetChild(0).gameObject.GetComponent<Renderer>().material = theNewMaterial;

                Enemy5.transform.GetChild(1).gameObject.GetComponent<Renderer>().material = theNewMaterial;

                Enemy5.transform.GetChild(2).gameObject.GetComponent<Renderer>().material = theNewMaterial;

                Enemy5.gameObject.GetComponent<BoxCollider>().enabled = false;
				Enemy5.gameObject.GetComponent<CharterScript>().enabled = false;
				Enemy5.gameObject.GetComponent<CharacterController>().enabled = false;
				
				Enemy5.transform.GetComponent<Animation>().CrossFade("death");
				StartCoroutine("enemyDeath5");
				EnemyCount++;
				b_death5 = true;
			}
			
		}
        if (eneCounter6 == 1)
        {
            Enemy6.transform.GetChild(0).gameObject.GetComponent<Renderer>().material = theNewMaterial;

        }
        if (eneCounter6 == 2)
        {
            Enemy6.transform.GetChild(1).gameObject.GetComponent<Renderer>().material= theNewMaterial;

        }
        if (eneCounter6 == 3)
        {
            eneCounter6 =5;
			if(!b_death6){
				
				enemykilled6 =true;
				
                Enemy6.transform.GetChild(0).gameObject.GetComponent<Renderer>().material = theNewMaterial;

                Enemy6.transform.GetChild(1).gameObject.GetComponent<Renderer>().material = theNewMaterial;

                Enemy6.transform.GetChild(2).gameObject.GetComponent<Renderer>().material = theNewMaterial;

                Enemy6.gameObject.GetComponent<BoxCollider>().enabled = false;
				Enemy6.gameObject.GetComponent<CharterScript>().enabled = false;
				Enemy6.gameObject.GetComponent<CharacterController>().enabled = false;
				
				Enemy6.transform.GetComponent<Animation>().CrossFade("death");
				StartCoroutine("enemyDeath6");
				EnemyCount++;
				b_death6 = true;
			}
			
		}
		
		
        if (eneCounter7 == 1)
        {
            Enemy7.transform.GetChild(0).gameObject.GetComponent<Renderer>().material = theNewMaterial;

        }
        if (eneCounter7 == 2)
        {
            Enemy7.transform.GetChild(1).gameObject.GetComponent<Renderer>().material = theNewMaterial;

        }
        if (eneCounter7 == 3)
        {
            eneCounter7 =5;
			if(!b_death7){
				
				enemykilled7 =true;
				
                Enemy7.transform.GetChild(0).gameObject.GetComponent<Renderer>().material = theNewMaterial;

                Enemy7.transform.GetChild(1).gameObject.GetComponent<Renderer>().material = theNewMaterial;

                Enemy7.transform.GetChild(2).gameObject.GetComponent<Renderer>().material = theNewMaterial;

                Enemy7.gameObject.GetComponent<BoxCollider>().enabled = false;
				Enemy7.gameObject.GetComponent<CharterScript>().enabled = false;
				Enemy7.gameObject.GetComponent<CharacterController>().enabled = false;
				
				Enemy7.transform.GetComponent<Animation>().CrossFade("death");
				StartCoroutine("enemyDeath7");
				EnemyCount++;
				b_death7 = true;
			}
			

		}
		
        // Same handling for Enemy8, which also reacts with "react" when struck.
        if (eneCounter8 == 1)
        {
            Enemy8.transform.GetChild(0).gameObject.GetComponent<Renderer>().material = theNewMaterial;

        }
        if (eneCounter8 == 2)
        {
            Enemy8.transform.GetChild(1).gameObject.GetComponent<Renderer>().material = theNewMaterial;

        }
        if (eneCounter8 == 3)
        {
            eneCounter8 =5;
			if(!b_death8){
				
				enemykilled8 =true;
				
                Enemy8.transform.GetChild(0).gameObject.GetComponent<Renderer>().material = theNewMaterial;

                Enemy8.transform.GetChild(1).gameObject.GetComponent<Renderer>().material = theNewMaterial;

                Enemy8.transform.GetChild(2).gameObject.GetComponent<Renderer>().material = theNewMaterial;

                Enemy8.gameObject.GetComponent<BoxCollider>().enabled = false;
				Enemy8.gameObject.GetComponent<CharterScript>().enabled = false;
				Enemy8.gameObject.GetComponent<CharacterController>().enabled = false;
				
				Enemy8.transform.GetComponent<Animation>().CrossFade("death");
				StartCoroutine("enemyDeath8");
				EnemyCount++;
				b_death8 = true;
			}
			
		}
        if (eneCounter9 == 1)
        {
            Enemy9.transform.GetChild(0).gameObject.GetComponent<Renderer>().material = theNewMaterial;

        }
        if (eneCounter9 == 2)
        {
            Enemy9.transform.GetChild(1).gameObject.GetComponent<Renderer>().material = theNewMaterial;

        }
        if (eneCounter9 == 3)
        {
            eneCounter9 =5;
			if(!b_death9){
				
				enemykilled9 =true;
				
                Enemy9.transform.GetChild(0).gameObject.GetComponent<Renderer>().material = theNewMaterial;

                Enemy9.transform.GetChild(1).gameObject.GetComponent<Renderer>().material = theNewMaterial;

                Enemy9.transform.GetChild(2).gameObject.GetComponent<Renderer>().material = theNewMaterial;

                Enemy9.gameObject.GetComponent<BoxCollider>().enabled = false;
				Enemy9.gameObject.GetComponent<CharterScript>().enabled = false;
				Enemy9.gameObject.GetComponent<CharacterController>().enabled = false;
				
				Enemy9.transform.GetComponent<Animation>().CrossFade("death");
				StartCoroutine("enemyDeath9");
				EnemyCount++;
				b_death9 = true;
			}
			
		}
		
        if (eneCounter10 == 1)
        {
            Enemy10.transform.GetChild(0).gameObject.GetComponent<Renderer>().material = theNewMaterial;

        }
        if(eneCounter10 ==2)
        {
            Enemy10.transform.GetChild(1).gameObject.GetComponent<Renderer>().material = theNewMaterial;

        }
        if (eneCounter10 == 3)
        {
            eneCounter10 =5;
			if(!b_death10){
				
				enemykilled10 =true;
				
                Enemy10.transform.GetChild(0).gameObject.GetComponent<Renderer>().material = theNewMaterial;

                Enemy10.transform.GetChild(1).gameObject.GetComponent<Renderer>().material = theNewMaterial;

                Enemy10.transform.GetChild(2).gameObject.GetComponent<Renderer>().material = theNewMaterial;

                Enemy10.gameObject.GetComponent<BoxCollider>().enabled = false;
				Enemy10.gameObject.GetComponent<CharterScript>().enabled = false;
				Enemy10.gameObject.GetComponent<CharacterController>().enabled = false;
				
				Enemy10.transform.GetComponent<Animation>().CrossFade("death");
				StartCoroutine("enemyDeath10");
				EnemyCount++;
				b_death10 = true;
			}
			
		}
	
        // TransformDirection turns raycube's local forward into world space at length 1, and the
        // cast is capped at 1 unit, so only enemies within one unit ahead count. DrawRay only
        // shows the ray in the Scene view.
        Vector3 front = raycube.transform.TransformDirection(Vector3.forward * 1f);

        Debug.DrawRay (raycube.transform.position + frontoffSets, front, Color.red);
            if (Physics.Raycast(raycube.transform.position + frontoffSets, front, out hit, 1f))
            {
                // Anything else hit first, such as a wall, clears the slot, so an enemy behind it
                // is not targeted.
                if (hit.collider.tag == "Enemy")
                {

                    Enemy = hit.collider.gameObject;
                }
                else if (hit.collider.tag != "Enemy")
                {
                    Enemy = empty;
                }

            }
            else
            {
                Enemy = empty;
            }

        
		
        // Same test along raycube's local right, filling Enemy_2.
        Vector3 rite = raycube.transform.TransformDirection(Vector3.right * 1f);
        Debug.DrawRay (raycube.transform.position + riteoffSets, rite, Color.red);
		
		if (Physics.Raycast (raycube.transform.position + riteoffSets, rite, out ritehit, 1f)) {
			if(ritehit.collider.tag == "Enemy"){
				
				Enemy_2 = ritehit.collider.gameObject;
			}
			else if (ritehit.collider.tag != "Enemy")
			{
				Enemy_2 = empty;
			}
			
			
		} else {
			Enemy_2 = empty;
		}
		
        // Same test along raycube's local left, filling Enemy_3; no ray is cast behind the hero.
        Vector3 left = raycube.transform.TransformDirection(Vector3.left * 1f);


        Debug.DrawRay (raycube.transform.position + leftoffSets, left, Color.red);
		
		if (Physics.Raycast (raycube.transform.position + leftoffSets, left, out lefthit, 1f)) {
			if(lefthit.collider.tag == "Enemy"){
				
				Enemy_3 = lefthit.collider.gameObject;
			}
			else if (lefthit.collider.tag != "Enemy")
			{
				Enemy_3 = empty;
			}
			
			
		} else {
			Enemy_3 = empty;
		}
		
	}


    /////////////////////////////////////Punching Button/////////////////////////////////////////

    public void punchButton(){

		// StartCoroutine runs puncing at once until its first yield. The checks below read
		// punchcounter before puncing advances it, so the hidden button is the one just pressed.
		StartCoroutine("punchparticles");
		print("PunchPress");
		StartCoroutine("puncing");
		if(punchcounter == 0){
			punchBtn.SetActive(false);
		}
		if(punchcounter == 1){
			punchbtn2.SetActive(false);
		}
		if(punchcounter == 2){
			punchbtn3.SetActive(false);
		}
		if(punchcounter == 3){
			punchbtn4.SetActive(false);
		}
		if(punchcounter == 4){
			punchbtn5.SetActive(false);
		}
		if(punchcounter == 5){
			punchbtn6.SetActive(false);
		}
		
		// The current kick button is hidden as well, so neither attack can be started again until
		// the coroutine shows the buttons again.
		if(kickcounter == 0){
			kickbtn.SetActive(false);
		}
		if(kickcounter == 1){
			kickbtn2.SetActive(false);
		}
		if(kickcounter == 2){
			kickbtn3.SetActive(false);
		}
		if(kickcounter == 3){
			kickbtn4.SetActive(false);
		}
		if(kickcounter == 4){
			kickbtn5.SetActive(false);
		}
        // The swing sound plays on every press, whether or not an enemy is in reach.
        GetComponent<AudioSource>().clip = hitsound;
        GetComponent<AudioSource>().PlayOneShot(hitsound);
		
	}

    /////////////////////////////////////Kicking Button/////////////////////////////////////////

    public void kickButton () {
		
		// Works like punchButton, but plays hitsound2 first and runs the kick cycle.
		StartCoroutine("punchparticles");
        GetComponent<AudioSource>().clip = hitsound2;
        GetComponent<AudioSource>().PlayOneShot(hitsound2);
        print("PunchPress");
		StartCoroutine("kicking");
		if(punchcounter == 0){
			punchBtn.SetActive(false);
		}
		if(punchcounter == 1){
			punchbtn2.SetActive(false);
		}
		if(punchcounter == 2){
			punchbtn3.SetActive(false);
		}
		if(punchcounter == 3){
			punchbtn4.SetActive(false);
		}
		if(punchcounter == 4){
			punchbtn5.SetActive(false);
		}
		if(punchcounter == 5){
			punchbtn6.SetActive(false);
		}

		if(kickcounter == 0){
			kickbtn.SetActive(false);
		}
		if(kickcounter == 1){
			kickbtn2.SetActive(false);
		}
		if(kickcounter == 2){
			kickbtn3.SetActive(false);
		}
		if(kickcounter == 3){
			kickbtn4.SetActive(false);
		}
		if(kickcounter == 4){
			kickbtn5.SetActive(false);
		}
	}
	
	/// <summary>
	/// Swaps the main joystick for joystick2 and the sit button for the stand button while the
	/// crouch-walk clip fades in; standpos reverses every one of these.
	/// </summary>
	public void sitpos(){
		sitcounter = 1;
		sitbtn.SetActive(false);
		transform.GetComponent<Animation>().CrossFade("sitwalkstart");
		Joystick.SetActive(false);
		joystick2.SetActive(true);
		standbtn.SetActive(true);
	}
	
	public void standpos(){
		sitcounter = 0;
		sitbtn.SetActive(true);
		transform.GetComponent<Animation>().CrossFade("idle");
		Joystick.SetActive(true);
		joystick2.SetActive(false);
		standbtn.SetActive(false);
		
	}
	
	///////////////////////////IENUMERATOR(PUNCHING)( A PUNCHING ANIMATION)/////////////////////////////////
	

	IEnumerator puncing(){
		// Without this yield the counter would advance inside the StartCoroutine call, before
		// punchButton's checks run, and the next button in the cycle would be hidden instead of
		// the pressed one.
		yield return new WaitForSeconds(.01f);
		
		
		// Punch positions 0 to 5 map to the clips attack2 to attack7.
		if(punchcounter == 0){
			transform.GetComponent<Animation>().CrossFade("attack2");
		}
		if(punchcounter == 1){
			transform.GetComponent<Animation>().CrossFade("attack3");
		}
		if(punchcounter == 2){
			transform.GetComponent<Animation>().CrossFade("attack4");
		}
		if(punchcounter == 3){
			transform.GetComponent<Animation>().CrossFade("attack5");
		}
		if(punchcounter == 4){
			transform.GetComponent<Animation>().CrossFade("attack6");
		}
		if(punchcounter == 5){
			transform.GetComponent<Animation>().CrossFade("attack7");
		}
		// Six-step cycle, for example 5 becomes 6 and wraps to 0, so the seventh punch uses
		// attack2 again.
		punchcounter += 1;
		if(punchcounter >= 6){
			punchcounter = 0;
		}
		print ("punchCounter" + punchcounter);

        // The object test skips destroyed enemies. The checks run one after another, so with two
        // enemies in reach the second is struck 0.3 s after the first, and the slots are re-read
        // at that point because Update keeps refreshing them.
        if (Enemy1)
        {
            if (Enemy == Enemy1 || Enemy_2 == Enemy1 || Enemy_3 == Enemy1)
            {

                // Sends SetTar, then turns the hero toward the struck enemy before the reaction
                // plays.
                MainCamera.SendMessageUpwards("SetTar");
                transform.LookAt(Enemy1.transform.position);
                Enemy1.transform.GetComponent<Animation>().CrossFade("hit");
                yield return new WaitForSeconds(.3f);
                Enemy1.transform.GetComponent<Animation>().CrossFade("idle");

                // The count rises only after the 0.3 s reaction, so Update's recolor or death
                // response follows the hit animation.
                eneCounter1 += 1;
                GetComponent<AudioSource>().clip = hitsound3;
                GetComponent<AudioSource>().PlayOneShot(hitsound3);
            }
            
        }
		
		if(Enemy2){
			if(Enemy == Enemy2 || Enemy_2 == Enemy2 || Enemy_3 == Enemy2){
				
				MainCamera.SendMessageUpwards("SetTar");
				transform.LookAt(Enemy2.transform.position);
				Enemy2.transform.GetComponent<Animation>().CrossFade("hit");
				yield return new WaitForSeconds(.3f);
				Enemy2.transform.GetComponent<Animation>().CrossFade("idle");
				eneCounter2 += 1;
				GetComponent<AudioSource>().clip = hitsound3;
				GetComponent<AudioSource>().PlayOneShot(hitsound3);
				
				
			}
			
			
		}
		if(Enemy3){
			if(Enemy == Enemy3 || Enemy_2 == Enemy3 || Enemy_3 == Enemy3){
				
				MainCamera.SendMessageUpwards("SetTar");
				transform.LookAt(Enemy3.transform.position);
				Enemy3.transform.GetComponent<Animation>().CrossFade("hit");
				yield return new WaitForSeconds(.3f);
				Enemy3.transform.GetComponent<Animation>().CrossFade("idle");
				eneCounter3 += 1;
				GetComponent<AudioSource>().clip = hitsound3;
				GetComponent<AudioSource>().PlayOneShot(hitsound3);
				
				
			}
			
			
		}
		if(Enemy4){
			if(Enemy == Enemy4 || Enemy_2 == Enemy4 || Enemy_3 == Enemy4){
				
				MainCamera.SendMessageUpwards("SetTar");
				transform.LookAt(Enemy4.transform.position);
				// This enemy plays "react" instead of "hit"; Enemy8 does the same.
				Enemy4.transform.GetComponent<Animation>().CrossFade("react");
				yield return new WaitForSeconds(.3f);
				Enemy4.transform.GetComponent<Animation>().CrossFade("idle");
				eneCounter4 += 1;
				GetComponent<AudioSource>().clip = hitsound3;
				GetComponent<AudioSource>().PlayOneShot(hitsound3);
				
				
			}
			
			
		}
		if(Enemy5){
			if(Enemy == Enemy5 || Enemy_2 == Enemy5 || Enemy_3 == Enemy5){
				
				MainCamera.SendMessageUpwards("SetTar");
				transform.LookAt(Enemy5.transform.position);
				Enemy5.transform.GetComponent<Animation>().CrossFade("hit");
				yield return new WaitForSeconds(.3f);
				Enemy5.transform.GetComponent<Animation>().CrossFade("idle");
				eneCounter5 += 1;
				GetComponent<AudioSource>().clip = hitsound3;
				GetComponent<AudioSource>().PlayOneShot(hitsound3);
				
				
			}
			
			
		}
		if(Enemy6){
			if(Enemy == Enemy6 || Enemy_2 == Enemy6 || Enemy_3 == Enemy6){
				
				MainCamera.SendMessageUpwards("SetTar");
				transform.LookAt(Enemy6.transform.position);
				Enemy6.transform.GetComponent<Animation>().CrossFade("hit");
				yield return new WaitForSeconds(.3f);
				Enemy6.transform.GetComponent<Animation>().CrossFade("idle");
				eneCounter6 += 1;
				GetComponent<AudioSource>().clip = hitsound3;
				GetComponent<AudioSource>().PlayOneShot(hitsound3);
				
				
			}
			
			
		}
		
		if(Enemy7){
			if(Enemy == Enemy7 || Enemy_2 == Enemy7 || Enemy_3 == Enemy7){
				
				MainCamera.SendMessageUpwards("SetTar");
				transform.LookAt(Enemy7.transform.position);
				Enemy7.transform.GetComponent<Animation>().CrossFade("hit");
				yield return new WaitForSeconds(.3f);
				Enemy7.transform.GetComponent<Animation>().CrossFade("idle");
				eneCounter7 += 1;
				GetComponent<AudioSource>().clip = hitsound3;
				GetComponent<AudioSource>().PlayOneShot(hitsound3);
				
				
			}
			
			
		}
		if(Enemy8){
			if(Enemy == Enemy8 || Enemy_2 == Enemy8 || Enemy_3 == Enemy8){
				
				MainCamera.SendMessageUpwards("SetTar");
				transform.LookAt(Enemy8.transform.position);
				Enemy8.transform.GetComponent<Animation>().CrossFade("react");
				yield return new WaitForSeconds(.3f);
				Enemy8.transform.GetComponent<Animation>().CrossFade("idle");
				eneCounter8 += 1;
				GetComponent<AudioSource>().clip = hitsound3;
				GetComponent<AudioSource>().PlayOneShot(hitsound3);
				
				
			}
			
			
		}
		if(Enemy9){
			if(Enemy == Enemy9 || Enemy_2 == Enemy9 || Enemy_3 == Enemy9){
				
				MainCamera.SendMessageUpwards("SetTar");
				transform.LookAt(Enemy9.transform.position);
				Enemy9.transform.GetComponent<Animation>().CrossFade("hit");
				yield return new WaitForSeconds(.3f);
				Enemy9.transform.GetComponent<Animation>().CrossFade("idle");
				eneCounter9 += 1;
				GetComponent<AudioSource>().clip = hitsound3;
				GetComponent<AudioSource>().PlayOneShot(hitsound3);
				
				
			}
			
			
		}
		if(Enemy10){
			if(Enemy == Enemy10 || Enemy_2 == Enemy10 || Enemy_3 == Enemy10){
				
				MainCamera.SendMessageUpwards("SetTar");
				transform.LookAt(Enemy10.transform.position);
				Enemy10.transform.GetComponent<Animation>().CrossFade("hit");
				yield return new WaitForSeconds(.3f);
				Enemy10.transform.GetComponent<Animation>().CrossFade("idle");
				eneCounter10 += 1;
				GetComponent<AudioSource>().clip = hitsound3;
				GetComponent<AudioSource>().PlayOneShot(hitsound3);
				
				
			}
			
			
		}
		
		
		
		// Shows the button for the new counter value, which is the next move in the cycle. For
		// example, pressing punchBtn at 0 leaves the counter at 1, so punchbtn2 appears; the kick
		// button shown is still the one for the unchanged kickcounter.
		if(punchcounter == 0){
			punchBtn.SetActive(true);
		}
		if(punchcounter == 1){
			punchbtn2.SetActive(true);
		}
		if(punchcounter == 2){
			punchbtn3.SetActive(true);
		}
		if(punchcounter == 3){
			punchbtn4.SetActive(true);
		}
		if(punchcounter == 4){
			punchbtn5.SetActive(true);
		}
		if(punchcounter == 5){
			punchbtn6.SetActive(true);
		}

		if(kickcounter == 0){
			kickbtn.SetActive(true);
		}
		if(kickcounter == 1){
			kickbtn2.SetActive(true);
		}
		if(kickcounter == 2){
			kickbtn3.SetActive(true);
		}
		if(kickcounter == 3){
			kickbtn4.SetActive(true);
		}
		if(kickcounter == 4){
			kickbtn5.SetActive(true);
		}

		// After half a second SetTar2 is sent, unless the level has been completed; in that case
		// lvlcomplete has already sent SetTar4.
		yield return new WaitForSeconds(.5f);
		
		if(!b_lvlComplete){
			MainCamera.SendMessageUpwards("SetTar2");
		}
		
	}

	IEnumerator kicking(){
	// Same reason as in puncing: the counter must not move until kickButton has hidden the pressed
	// button.
	yield return new WaitForSeconds(.01f);
		// Kick positions 0 to 4 map to the clips attack9 to attack13.
		if(kickcounter == 0){
			transform.GetComponent<Animation>().CrossFade("attack9");
		}
		if(kickcounter == 1){
			transform.GetComponent<Animation>().CrossFade("attack10");
		}
		if(kickcounter == 2){
			transform.GetComponent<Animation>().CrossFade("attack11");
		}
		if(kickcounter == 3){
			transform.GetComponent<Animation>().CrossFade("attack12");
		}
		if(kickcounter == 4){
			transform.GetComponent<Animation>().CrossFade("attack13");
		}
		// Five-step cycle: 4 becomes 5 and wraps to 0.
		kickcounter += 1;
		if(kickcounter >= 5){
			kickcounter = 0;
		}
		// Hit detection and timing are identical to puncing, including the one-after-another 0.3 s
		// reactions.
		if(Enemy1){
            if (Enemy == Enemy1 || Enemy_2 == Enemy1 || Enemy_3 == Enemy1)
            {

                MainCamera.SendMessageUpwards("SetTar");
                transform.LookAt(Enemy1.transform.position);
                Enemy1.transform.GetComponent<Animation>().CrossFade("hit");
                yield return new WaitForSeconds(.3f);
                Enemy1.transform.GetComponent<Animation>().CrossFade("idle");
                eneCounter1 += 1;
                GetComponent<AudioSource>().clip = hitsound3;
                GetComponent<AudioSource>().PlayOneShot(hitsound3);
            }
		}

		if(Enemy2){
			if(Enemy == Enemy2 || Enemy_2 == Enemy2 || Enemy_3 == Enemy2){
				
				MainCamera.SendMessageUpwards("SetTar");
				transform.LookAt(Enemy2.transform.position);
				Enemy2.transform.GetComponent<Animation>().CrossFade("hit");
				yield return new WaitForSeconds(.3f);
				Enemy2.transform.GetComponent<Animation>().CrossFade("idle");
				eneCounter2 += 1;
				GetComponent<AudioSource>().clip = hitsound3;
				GetComponent<AudioSource>().PlayOneShot(hitsound3);
				
				
			}
			
			
		}
		if(Enemy3){
			if(Enemy == Enemy3 || Enemy_2 == Enemy3 || Enemy_3 == Enemy3){
				
				MainCamera.SendMessageUpwards("SetTar");
				transform.LookAt(Enemy3.transform.position);
				Enemy3.transform.GetComponent<Animation>().CrossFade("hit");
				yield return new WaitForSeconds(.3f);
				Enemy3.transform.GetComponent<Animation>().CrossFade("idle");
				eneCounter3 += 1;
				GetComponent<AudioSource>().clip = hitsound3;
				GetComponent<AudioSource>().PlayOneShot(hitsound3);
				
				
			}
			
			
		}
		if(Enemy4){
			if(Enemy == Enemy4 || Enemy_2 == Enemy4 || Enemy_3 == Enemy4){
				
				MainCamera.SendMessageUpwards("SetTar");
				transform.LookAt(Enemy4.transform.position);
				Enemy4.transform.GetComponent<Animation>().CrossFade("react");
				yield return new WaitForSeconds(.3f);
				Enemy4.transform.GetComponent<Animation>().CrossFade("idle");
				eneCounter4 += 1;
				GetComponent<AudioSource>().clip = hitsound3;
				GetComponent<AudioSource>().PlayOneShot(hitsound3);
				
				
			}
			
			
		}
		if(Enemy5){
			if(Enemy == Enemy5 || Enemy_2 == Enemy5 || Enemy_3 == Enemy5){
				
				MainCamera.SendMessageUpwards("SetTar");
				transform.LookAt(Enemy5.transform.position);
				Enemy5.transform.GetComponent<Animation>().CrossFade("hit");
				yield return new WaitForSeconds(.3f);
				Enemy5.transform.GetComponent<Animation>().CrossFade("idle");
				eneCounter5 += 1;
				GetComponent<AudioSource>().clip = hitsound3;
				GetComponent<AudioSource>().PlayOneShot(hitsound3);
				
				
			}
			
			
		}
		if(Enemy6){
			if(Enemy == Enemy6 || Enemy_2 == Enemy6 || Enemy_3 == Enemy6){
				
				MainCamera.SendMessageUpwards("SetTar");
				transform.LookAt(Enemy6.transform.position);
				Enemy6.transform.GetComponent<Animation>().CrossFade("hit");
				yield return new WaitForSeconds(.3f);
				Enemy6.transform.GetComponent<Animation>().CrossFade("idle");
				eneCounter6 += 1;
				GetComponent<AudioSource>().clip = hitsound3;
				GetComponent<AudioSource>().PlayOneShot(hitsound3);
				
				
			}
			
			
		}
		if(Enemy7){
			if(Enemy == Enemy7 || Enemy_2 == Enemy7 || Enemy_3 == Enemy7){
				
				MainCamera.SendMessageUpwards("SetTar");
				transform.LookAt(Enemy7.transform.position);
				Enemy7.transform.GetComponent<Animation>().CrossFade("hit");
				yield return new WaitForSeconds(.3f);
				Enemy7.transform.GetComponent<Animation>().CrossFade("idle");
				eneCounter7 += 1;
				GetComponent<AudioSource>().clip = hitsound3;
				GetComponent<AudioSource>().PlayOneShot(hitsound3);
				
				
			}
			
			
		}
		if(Enemy8){
			if(Enemy == Enemy8 || Enemy_2 == Enemy8 || Enemy_3 == Enemy8){
				
				MainCamera.SendMessageUpwards("SetTar");
				transform.LookAt(Enemy8.transform.position);
				Enemy8.transform.GetComponent<Animation>().CrossFade("react");
				yield return new WaitForSeconds(.3f);
				Enemy8.transform.GetComponent<Animation>().CrossFade("idle");
				eneCounter8 += 1;
				GetComponent<AudioSource>().clip = hitsound3;
				GetComponent<AudioSource>().PlayOneShot(hitsound3);
				
				
			}
			
			
		}
		if(Enemy9){
			if(Enemy == Enemy9 || Enemy_2 == Enemy9 || Enemy_3 == Enemy9){
				
				MainCamera.SendMessageUpwards("SetTar");
				transform.LookAt(Enemy9.transform.position);
				Enemy9.transform.GetComponent<Animation>().CrossFade("hit");
				yield return new WaitForSeconds(.3f);
				Enemy9.transform.GetComponent<Animation>().CrossFade("idle");
				eneCounter9 += 1;
				GetComponent<AudioSource>().clip = hitsound3;
				GetComponent<AudioSource>().PlayOneShot(hitsound3);
				
				
			}
			
			
		}
		if(Enemy10){
			if(Enemy == Enemy10 || Enemy_2 == Enemy10 || Enemy_3 == Enemy10){
				
				MainCamera.SendMessageUpwards("SetTar");
				transform.LookAt(Enemy10.transform.position);
				Enemy10.transform.GetComponent<Animation>().CrossFade("hit");
				yield return new WaitForSeconds(.3f);
				Enemy10.transform.GetComponent<Animation>().CrossFade("idle");
				eneCounter10 += 1;
				GetComponent<AudioSource>().clip = hitsound3;
				GetComponent<AudioSource>().PlayOneShot(hitsound3);
				
				
			}
			
			
		}
		
		// Re-shows the punch button for the unchanged punchcounter and the kick button for the
		// advanced kickcounter.
		if(punchcounter == 0){
			punchBtn.SetActive(true);
		}
		if(punchcounter == 1){
			punchbtn2.SetActive(true);
		}
		if(punchcounter == 2){
			punchbtn3.SetActive(true);
		}
		if(punchcounter == 3){
			punchbtn4.SetActive(true);
		}
		if(punchcounter == 4){
			punchbtn5.SetActive(true);
		}
		if(punchcounter == 5){
			punchbtn6.SetActive(true);
		}
		
		if(kickcounter == 0){
			kickbtn.SetActive(true);
		}
		if(kickcounter == 1){
			kickbtn2.SetActive(true);
		}
		if(kickcounter == 2){
			kickbtn3.SetActive(true);
		}
		if(kickcounter == 3){
			kickbtn4.SetActive(true);
		}
		if(kickcounter == 4){
			kickbtn5.SetActive(true);
		}
		
		yield return new WaitForSeconds(.5f);
		
		if(!b_lvlComplete){
			MainCamera.SendMessageUpwards("SetTar2");
		}
		
	}
	
	
	
	
	/// <summary>
	/// The 5 s delay lets the death clip play. After Destroy, the field tests false, which both
	/// skips this enemy in later attacks and lets the scene-4 checks in Update fire.
	/// </summary>
	IEnumerator enemyDeath1(){
		yield return new WaitForSeconds(5);
		Destroy(Enemy1);
	}
	IEnumerator enemyDeath2(){
		yield return new WaitForSeconds(5);
		Destroy(Enemy2);
	}
	IEnumerator enemyDeath3(){
		yield return new WaitForSeconds(5);
		Destroy(Enemy3);
	}
	IEnumerator enemyDeath4(){
		yield return new WaitForSeconds(5);
		Destroy(Enemy4);
	}
	IEnumerator enemyDeath5(){
		yield return new WaitForSeconds(5);
		Destroy(Enemy5);
	}
	IEnumerator enemyDeath6(){
		yield return new WaitForSeconds(5);
		Destroy(Enemy6);
	}
	IEnumerator enemyDeath7(){
		yield return new WaitForSeconds(5);
		Destroy(Enemy7);
	}
	IEnumerator enemyDeath8(){
		yield return new WaitForSeconds(5);
		Destroy(Enemy8);
	}
	IEnumerator enemyDeath9(){
		yield return new WaitForSeconds(5);
		Destroy(Enemy9);
	}
	IEnumerator enemyDeath10(){
		yield return new WaitForSeconds(5);
		Destroy(Enemy10);
	}
	
	
	
	/// <summary>
	/// Fades to "idle2", enables cam4, hides the joystick and every combo button, and sends
	/// SetTar4.
	/// </summary>
	IEnumerator lvlcomplete(){
		transform.GetComponent<Animation>().CrossFade("idle2");
		cam4.SetActive(true);
		Joystick.SetActive(false);
		punchBtn.SetActive(false);
		kickbtn.SetActive(false);
		MainCamera.SendMessageUpwards("SetTar4");
		Joystick.SetActive(false);
		punchBtn.SetActive(false);
		kickbtn.SetActive(false);
		// The button of the move that comes next may be any of the cycle's.
		punchbtn2.SetActive(false);
		punchbtn3.SetActive(false);
		punchbtn4.SetActive(false);
		punchbtn5.SetActive(false);
		punchbtn6.SetActive(false);
		kickbtn2.SetActive(false);
		kickbtn3.SetActive(false);
		kickbtn4.SetActive(false);
		kickbtn5.SetActive(false);
		
		
		
		
		// After 7 s the success dialog is shown through GameDialogs, and timeScale is set to 0.
		// That also freezes any pending WaitForSeconds timers, such as an enemyDeath delay.
		yield return new WaitForSeconds(7f);
		MainCamer1.gameObject.GetComponent<GameDialogs>().Dia_Success();
		Time.timeScale = 0;
	}
	
	
	/// <summary>
	/// Uses fixed child indices of lvlStart's enemyFake, which must exist: child 6 is rotated -88
	/// degrees about z, and child 4 runs with CharterScript on and is hidden after 10 s. The
	/// sequence for enemy 3 uses children 7 and 9 with 12 s, and the one for enemy 2 uses children
	/// 8 and 5 with 7 s.
	/// </summary>
	IEnumerator level4completion4(){
		transform.GetComponent<Animation>().CrossFade("idle2");
		
		GameObject fake = MainCamer1.GetComponent<lvlStart>().enemyFake;
		
		fake.transform.GetChild(6).Rotate(0,0,-88);
		
		fake.transform.GetChild(4).GetComponent<Animation>().CrossFade("run");
		fake.transform.GetChild(4).GetComponent<CharterScript>().enabled = true;
		
		
		yield return new WaitForSeconds(10f);
		fake.transform.GetChild(4).gameObject.SetActive(false);
	}
	
	
	IEnumerator level4completion3(){
		transform.GetComponent<Animation>().CrossFade("idle2");
		
		GameObject fake = MainCamer1.GetComponent<lvlStart>().enemyFake;
		
		fake.transform.GetChild(7).Rotate(0,0,-88);
		
		fake.transform.GetChild(9).GetComponent<Animation>().CrossFade("run");
		fake.transform.GetChild(9).GetComponent<CharterScript>().enabled = true;
		
		
		yield return new WaitForSeconds(12f);
		fake.transform.GetChild(9).gameObject.SetActive(false);
	}
	
	
	IEnumerator level4completion2(){
		transform.GetComponent<Animation>().CrossFade("idle2");
		
		GameObject fake = MainCamer1.GetComponent<lvlStart>().enemyFake;
		
		fake.transform.GetChild(8).Rotate(0,0,-88);
		
		fake.transform.GetChild(5).GetComponent<Animation>().CrossFade("run");
		fake.transform.GetChild(5).GetComponent<CharterScript>().enabled = true;
		
		
		yield return new WaitForSeconds(7f);
		fake.transform.GetChild(5).gameObject.SetActive(false);
	}
	
	
	/// <summary>
	/// The first instance to reach this point stops every other prticlesMove that Update started,
	/// since stopping by name affects all of them. This instance then still runs the two lines
	/// below, which destroy the clone and clear the flag.
	/// </summary>
	IEnumerator prticlesMove(){
		yield return new WaitForSeconds(.1f);
		
		
		// Checked because an earlier instance may already have destroyed clone2.
		if(clone2)
			clone2.transform.position = particlesPos.transform.position;
		
		
		yield return new WaitForSeconds(.7f);
		
		StopCoroutine("prticlesMove");
		Destroy(clone2);
		particles = false;

	}
	
	IEnumerator punchparticles(){
        // Delay by build index: up to 6 waits 0.2 s, 7 to 10 waits 0.5 s, 11 to 14 waits 0.4 s,
        // and 15 and above waits 0.2 s. The ranges do not overlap, so only one wait applies; scene
        // 8, for example, waits 0.5 s.
        if(Application.loadedLevel <= 6){
			yield return new WaitForSeconds (.2f);
		}
		if(Application.loadedLevel >=15){
			yield return new WaitForSeconds (.2f);
		}
		if(Application.loadedLevel >= 7 &&  Application.loadedLevel <= 10){
			yield return new WaitForSeconds (.5f);
		}
		if(Application.loadedLevel >= 11 &&  Application.loadedLevel <= 14){
			yield return new WaitForSeconds (.4f);
		}
		
		
		
		// A clone is spawned only if none exists. Setting the flag also makes Update start the
		// prticlesMove loop that moves the clone and then removes it.
		if(!particles){
			particles = true;
			
			clone2 = Instantiate(chunks2, particlesPos.transform.position, particlesPos.transform.rotation) as GameObject;
		}
	}
	
}
