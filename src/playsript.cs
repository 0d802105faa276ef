/*
 * Fires one projectile at a time at whatever its forward ray hits, tracks level completion, and
 * turns sphereray's static hit counts into blasts and fire effects. A shot needs
 * TimeController.tankfire set, a hit tag other than ground or extra, and firerate seconds since
 * the last shot. The clone then flies toward the hit point until sphereray.chunksstop is set or
 * firee ends the flight after five seconds. Completion compares counter or enemycounter with a
 * target for the current build index and then runs levelcomplete.
 */
using UnityEngine;
using System.Collections;

public class playsript : MonoBehaviour {


public float firerate=1;

public float speed=1;

    public TextMesh count;

    private float nextfire;


	
public GameObject fire;


	public GameObject clone;
	
	

public GameObject dragonMouthPosition;


	
	public GameObject touch;
	

	
	private bool check2;

	
	private bool check;
	
	
    public GameObject enemy1, enemy2, enemy3, enemy4, enemy5;

     public GameObject fireenemy;

	

	

	
	

public float speed2=1;	
	
	
		private RaycastHit hit;
	
		private RaycastHit lefthit;	
		private RaycastHit ritehit;
		private RaycastHit backhit;
	
		private Ray ray;
	
	
	private float step;

	public GameObject arrow, helianimation;


		private Vector3 targetPosition;

	
	


		private Vector3 firemove;


	public GameObject tank2fire, tank3fire, tank4fire;


    /// <summary>
    /// Static, so one count is shared by every instance and lasts across scene loads; Start puts it
    /// and counter back to zero.
    /// </summary>
    public static int enemycounter;







    GameObject lifegreen1;

    GameObject lifegreen2;

    GameObject lifegreen3;

    GameObject lifered;

    GameObject round;

   


    public Vector3 frontoffSets;

    public Vector3  leftoffSets;

    public Vector3 riteoffSets;

    public Vector3 backoffSets;

    public AudioClip hitsound;
    public AudioClip blast;


	// Use this for initialization
	void Start ()
    {

        check = false;

		count. text="0";

		check2=false;

        counter = 0;
        enemycounter = 0;
		
				
	   
				
				
		
		    
		
			

	}
	
	// Update is called once per frame
	void Update ()
	{
        if (Application.loadedLevel == 8 || Application.loadedLevel == 12 || Application.loadedLevel == 16)
        {

            count.text = enemycounter.ToString();
        
        }
        // Each rule pairs a build index with a target: level 4 at enemycounter 1, level 8 at 2,
        // levels 12 and 16 at 3, and levels 5, 6, 7, 9, 10 and 11 at counter 3, 4, 5, 7, 8 and 9.
        if (enemycounter == 1 && Application.loadedLevel == 4)
        {
            StartCoroutine("levelcomplete");
            count.text = enemycounter.ToString();
        
        }
        if (counter==3&&Application.loadedLevel==5)
        {
            StartCoroutine("levelcomplete");
        
        }

        if (counter==4&&Application.loadedLevel==6)
        {
            StartCoroutine("levelcomplete");

        }
        if (counter==5&&Application.loadedLevel==7)
        {
            StartCoroutine("levelcomplete");
        
        }
        if (enemycounter == 2 && Application.loadedLevel == 8)
        {
            StartCoroutine("levelcomplete");
        }
        if (counter==7&&Application.loadedLevel==9)
        {
            StartCoroutine("levelcomplete");
        }
        if (counter==8&&Application.loadedLevel==10)
        {
            StartCoroutine("levelcomplete");
        
        }
        if (counter == 9 && Application.loadedLevel == 11)
        {
            StartCoroutine("levelcomplete");
        }
        if (enemycounter == 3 && Application.loadedLevel == 12)
        {
            StartCoroutine("levelcomplete");
        }
        if (enemycounter == 3  && Application.loadedLevel == 16)
        {
            StartCoroutine("levelcomplete");
        }





        // Handshake with sphereray: its hit raises enemy1 from 0 to 1, this block bumps it to 2,
        // and so the effect, the blast and the enemycounter step happen once; a further hit makes
        // it 3, which nothing here matches.
        if (sphereray.enemy1 == 1)
        {
            sphereray.enemy1++;
            tank2fire.SetActive(true);

            GetComponent<AudioSource>().clip = blast;
            GetComponent<AudioSource>().PlayOneShot(blast); 
            enemycounter++;
            print("enemycounter  "+enemycounter);

     

    
        }

        if (sphereray.enemy2 == 1)
        {
            sphereray.enemy2++;
            tank3fire.SetActive(true);


            GetComponent<AudioSource>().clip = blast;
            GetComponent<AudioSource>().PlayOneShot(blast);
            enemycounter++;
            print("enemycounter  " + enemycounter);



        }
        if (sphereray.enemy3 == 1)
        {
            sphereray.enemy3++;
            tank4fire.SetActive(true);


            GetComponent<AudioSource>().clip = blast;
            GetComponent<AudioSource>().PlayOneShot(blast);
            enemycounter++;
            print("enemycounter  " + enemycounter);



        }

        // countertank4 alternates the same way, with sphereray making it odd and this making it
        // even (0 → 1 → 2 → 3 → 4). Each hit plays one blast up to the value 19; from 20 on no
        // check matches.
        if (sphereray.countertank4 == 1)
        {
            sphereray.countertank4++;
                       GetComponent<AudioSource>().clip = blast;
                       GetComponent<AudioSource>().PlayOneShot(blast);
                     
        
        }

        if (sphereray.countertank4 == 3)
        {
            sphereray.countertank4++;
            GetComponent<AudioSource>().clip = blast;
            GetComponent<AudioSource>().PlayOneShot(blast);

        }
        if (sphereray.countertank4 == 5)
        {
            sphereray.countertank4++;
            GetComponent<AudioSource>().clip = blast;
            GetComponent<AudioSource>().PlayOneShot(blast);

        }
        if (sphereray.countertank4 == 7)
        {
            sphereray.countertank4++;
            GetComponent<AudioSource>().clip = blast;
            GetComponent<AudioSource>().PlayOneShot(blast);

        }
        if (sphereray.countertank4 == 9)
        {
            sphereray.countertank4++;
            GetComponent<AudioSource>().clip = blast;
            GetComponent<AudioSource>().PlayOneShot(blast);

        }
        if (sphereray.countertank4 == 11)
        {
            sphereray.countertank4++;
            GetComponent<AudioSource>().clip = blast;
            GetComponent<AudioSource>().PlayOneShot(blast);

        }
        if (sphereray.countertank4 == 13)
        {
            sphereray.countertank4++;
            GetComponent<AudioSource>().clip = blast;
            GetComponent<AudioSource>().PlayOneShot(blast);

        }
        if (sphereray.countertank4 == 15)
        {
            sphereray.countertank4++;
            GetComponent<AudioSource>().clip = blast;
            GetComponent<AudioSource>().PlayOneShot(blast);

        }
        if (sphereray.countertank4 == 17)
        {
            sphereray.countertank4++;
            GetComponent<AudioSource>().clip = blast;
            GetComponent<AudioSource>().PlayOneShot(blast);

        }
        if (sphereray.countertank4 == 19)
        {
            sphereray.countertank4++;
            GetComponent<AudioSource>().clip = blast;
            GetComponent<AudioSource>().PlayOneShot(blast);

        }
    
					                  
		 

			
			// Once sphereray reports a stop, the current clone is destroyed at once and its flight
			// ends; this repeats each frame while chunksstop stays true.
			if(sphereray.chunksstop)
                 	
				{
                    
					{
                  Destroy(clone,0);
                        

				             check=false;
					
	}
	
				}
			
			
			
			
			// During a flight tankfire is held false so no new shot starts; the clone moves speed2
			// units per frame, not scaled by Time.deltaTime, so its speed follows the frame rate.
			if(	check	)
			
				{
					

				
				
				TimeController.tankfire=false;
				
				step = speed2;
        
				clone.transform.position=Vector3.MoveTowards(clone.transform.position,firemove,step);
					
				
				
				
				}


      							
		
				
				
		
			

			
			Vector3 forward = transform.TransformDirection(Vector3.forward*10000);
		
		
		
		
		
		
				Debug.DrawRay(transform.position+frontoffSets, forward, Color.red);
		
		// Conditions run left to right, so the ray is cast every frame even while tankfire is
		// false; with firerate 1 there is at most one shot a second.
		if(Physics.Raycast(transform.position+frontoffSets, forward,out hit,100000)&&	TimeController.tankfire&&hit.collider.tag!="ground" && hit.collider.tag != "extra"	&& Time.time > nextfire)
			{
                
				touch=hit.collider.gameObject;
				
				
                nextfire = Time.time + firerate;
				
				
				firemove=hit.point;


 


				clone = Instantiate(fire,dragonMouthPosition.transform.position,transform.rotation)as GameObject;
                GetComponent<AudioSource>().clip = hitsound;
                GetComponent<AudioSource>().PlayOneShot(hitsound); 
				// Stops the clone from colliding with the collider on the spawn point's root
				// object; both must have a Collider.
				Physics.IgnoreCollision( clone.GetComponent<Collider>(),	dragonMouthPosition.transform.root.GetComponent<Collider>());
				
				check=true;
				// One flight timer a shot; an earlier shot's timer would cut this one short.
				StopCoroutine("firee");
				StartCoroutine("firee");
                
				}
			

	}
	
	
/// <summary>
/// Ends a flight five seconds after the shot: movement stops and the clone is removed one second
/// later, unless chunksstop has already destroyed it.
/// </summary>
IEnumerator firee()
	
	{
		
	
		TimeController.tankfire=false;
    yield return new WaitForSeconds(5);
		
		
		check=false;
    	Destroy(clone,1);
		

    
	  

    }

    /// <summary>
    /// Waits 3 seconds of scaled time, shows the success dialog from the GameDialogs on the
    /// MainCamera-tagged object, then freezes the game with Time.timeScale 0.
    /// </summary>
    IEnumerator levelcomplete()
    {
        yield return new WaitForSeconds(3);
        GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
       Time.timeScale = 0;
   

    }

    static int counter = 0;

  




}
