using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class enemyDetector : MonoBehaviour {

    /// <summary>
    /// Indexed by DetectEnemyNum.enemyTag - 1, so entry 0 belongs to tag 1.
    /// </summary>
    public GameObject[] Enemies = new GameObject[0];// Array of enemies
    public GameObject dummyCar1;// dummy carsfor cut scene... 
    public GameObject dummyCar2;//Player and Enemy dummy 
    public GameObject car1;
    public GameObject car2;
    public GameObject carCam;
    public GameObject carControlls;
    public GameObject gas;
    public GameObject back;
    public GameObject left;
    public GameObject right;
    public GameObject handBrake;
    public GameObject mainCam;
    public GameObject joyStick;
    public GameObject playerCube1;
    public GameObject playerCube2;
    public GameObject policeMan;
    public GameObject punchBtn;
    public TextMesh eneCounter;
    public GameObject player;
    public GameObject enemy; 
    public static int enemyCounter;
    public static bool enemyCanAct;
    public static bool isPoliceActivated; // Only for level 2 means Thief level ..
    public static bool isPoliceDead; //Only for level 2 means thief level ..
    public static int enemyLifeCount;

    private AudioSource audio;
    public AudioClip reactSound;
    public AudioClip punchSound;
    public AudioClip deathSound;
    public static bool canPunch = true;
    public static bool canPunch2 = true;
    private bool enemyActing; // an enemyAction is winding up, so Update starts no other

    // Use this for initialization
    void Start ()
    {
        audio = GetComponent<AudioSource>(); // for player and enemy taunt and deaths sound ..

        enemyCounter = 0;

        isPoliceDead = false; // Only for level 2 (thief)
        isPoliceActivated = false; // for level 2 only police man ..Over here real player is thief
        canPunch = true;
        canPunch2 = false;

        enemyCanAct = false;
        enemyLifeCount = 0;

    }
	
	// Update is called once per frame
	void Update ()
    {
        // At exactly 1.5 both this reset and the attack start below run in the same frame.
        if (PlayerDetector.distance >= 1.5f) // if player is away untill dimantion then we dont want enemy to act..
        {
            bar2.playerHealth = false;
            enemyCanAct = false;
            transform.GetComponent<LookAtTarget2>().enabled = false;
            enemyLifeCount = 0;
            // enemyReact runs on to give the punch back, and enemyDeath to remove the dead enemy.
            StopCoroutine("enemyAction");
            StopCoroutine("playerReact");
            enemyActing = false;
            DetectEnemyNum.anicontroller = true;
        }
        

        if (enemyCanAct == false && !enemyActing && PlayerDetector.distance <= 1.5f)//Enemy may start to  pull Action 
        {
            if(Application.loadedLevel == 3 ||Application.loadedLevel == 8 || Application.loadedLevel == 13 )
            {
           
             // 3 --> avenueBeatPunch , 8 -->shopBeatPunch, 13 --> tagYouBeatIt
                StartCoroutine("enemyAction");
            }
        }
        else if(enemyCanAct == true)//Enemy Must stop for action..
        {
            StopCoroutine("enemyAction");
            enemyActing = false;
        }

        // Unity's bool test is false once the enemy is destroyed in enemyDeath, so this whole
        // block is skipped from then on.
        if (Enemies[DetectEnemyNum.enemyTag-1]) //As we destroy the enemy fully now running coroutines are 
        {                                       // not going to wait and process are stop..
            // The count comes from enemyReact: hit 1 hides child 1, hit 2 hides child 2, and hit 3
            // hides the body and starts the death.
            if (enemyLifeCount == 1)
            {
                if(Enemies[DetectEnemyNum.enemyTag - 1].transform.GetChild(0).transform.GetChild(1).gameObject)// this is enemy first bone..(Think of it as leg)
                {
                    Enemies[DetectEnemyNum.enemyTag - 1].transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(false);
                }
                else
                {
                    // This moves to the next stage so the following block runs in this same frame.
                    enemyLifeCount = 2;// this just for safe case
                }
              
            }


            if (enemyLifeCount == 2) 
            {
                if (Enemies[DetectEnemyNum.enemyTag - 1].transform.GetChild(0).transform.GetChild(2).gameObject)//this is enemy second bone..(Think of it as hand)
                {
                    Enemies[DetectEnemyNum.enemyTag - 1].transform.GetChild(0).transform.GetChild(2).gameObject.SetActive(false);
                }
                else
                {
                    enemyLifeCount = 3;
                }
            }


            if (enemyLifeCount == 3) // And life of enemy is stop in 3 hits
            {
                // A distance over 1.5 keeps the start branch above from launching enemyAction
                // against the dying enemy.
                PlayerDetector.distance = 5f;  // This making player free to let accept action ahead..
                enemyLifeCount = 0; // reseting life for future enemy ..

                StopCoroutine("enemyReact");
                // The punch that enemyReact would give back comes with the next enemy detected.
                DetectEnemyNum.anicontroller = true;
                // Keeping this true makes the else branch above stop enemyAction every frame.
                enemyCanAct = true;
               Enemies[DetectEnemyNum.enemyTag - 1].transform.GetChild(0).gameObject.SetActive(false);

                StopCoroutine("enemyReact");
                StopCoroutine("enemyAction");
                StopCoroutine("playerReact");
                StartCoroutine("enemyDeath");
                
                
            }


        }
        
    }//Upadate 

    public void btn_Punch()
    {
        // For Player
         player.GetComponent<Animation>().CrossFade("attack2");
        // This is set before the range check, so any press cancels a pending enemyAction through
        // Update.
        enemyCanAct = true;

        if (PlayerDetector.distance <= 1.5f && canPunch == true) // If player is near and punch so only then allow animation
        {
            // This is only set back at the end of enemyReact, so there is at most one hit every
            // 2.15 s.
            canPunch = false; // so that player cant spam hits

            audio.PlayOneShot(punchSound);//player punch sound
            player.GetComponent<Animation>().CrossFade("attack2");
            StartCoroutine("enemyReact");
            print("distance = " + PlayerDetector.distance);
        }
        print("Punch working....");
    }

    IEnumerator enemyReact()
    {
        // The count rises before the delay, so Update hides the body part before the hit animation
        // plays.
        enemyLifeCount = enemyLifeCount + 1;

        yield return new WaitForSeconds(0.15f);
        audio.PlayOneShot(reactSound);
        Enemies[DetectEnemyNum.enemyTag - 1].GetComponent<Animation>().CrossFade("hit");

        yield return new WaitForSeconds(2f);
        enemyCanAct = false;
        canPunch = true;
    }

    IEnumerator enemyAction() //Main Base of level 3
    {
        // The bar drains for the 1.1 s wind-up until the end of this coroutine clears the flag.
        enemyActing = true;
        bar2.playerHealth = true;//Giving hit to player
        yield return new WaitForSeconds(1f);
        audio.PlayOneShot(punchSound);//enemy attack sound
        Enemies[DetectEnemyNum.enemyTag - 1].GetComponent<Animation>().CrossFade("attack1");

        yield return new WaitForSeconds(0.1f);
       
        // This is still false only if no punch and no earlier attack set it during the wait.
        if(enemyCanAct == false)// Used so only player get hit only once..
        {
            StartCoroutine("playerReact");
        }

        // This stops Update from restarting enemyAction; playerReact clears it about 2.2 s later,
        // which allows the next attack.
        enemyCanAct = true;// player is close to enemy..
        
        bar2.playerHealth = false;
    }// Enemy Action..
     
    IEnumerator playerReact()//This quickly give hit to player ...
    {
        yield return new WaitForSeconds(0.1f);
        player.GetComponent<Animation>().CrossFade("hit");

        yield return new WaitForSeconds(0.1f);
        
            audio.PlayOneShot(reactSound);//player hit sound
        
        yield return new WaitForSeconds(2f);
        
        enemyCanAct = false;// player is away to enemy..
    }

    IEnumerator enemyDeath()
    {
        enemyCounter = enemyCounter + 1;
        Enemies[DetectEnemyNum.enemyTag - 1].tag = "Done";

        yield return new WaitForSeconds(0f);

        audio.PlayOneShot(deathSound);

        Enemies[DetectEnemyNum.enemyTag - 1].GetComponent<Animation>().CrossFade("death");
        yield return new WaitForSeconds(2f);
        // Destroy comes after the 2 s death animation.
        Destroy(Enemies[DetectEnemyNum.enemyTag - 1].gameObject);

        bar2.playerHealth = false;
    }

    IEnumerator delay()
    {
        yield return new WaitForSeconds(3f);     
    }

    IEnumerator levelComplete()
    {
        yield return new WaitForSeconds(1f);
        Time.timeScale = 0;
        GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
    }
}//Class
