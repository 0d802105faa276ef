/*
 * Each frame casts a 2-unit ray forward and one backward, each from the object's position plus an
 * offset. The first hit whose tag is neither ground nor extra sets the static chunksstop, which
 * playsript reads to end its projectile's flight. The hit collider's name then picks which static
 * counter rises; playsript turns enemy1, enemy2, enemy3 and countertank4 into effects and sounds.
 * Start resets enemy1 through enemy5 and chunksstop but leaves the countertank fields as they are.
 */
using UnityEngine;

public class sphereray : MonoBehaviour {


	
	private RaycastHit hit;
	
		private RaycastHit lefthit;	
		private RaycastHit ritehit;
		private RaycastHit backhit;
	
		private Ray ray;
	
	/// <summary>
	/// chunksstop latches: once set, neither ray counts anything until Start runs again, and if
	/// both rays hit in one frame only the front one counts.
	/// </summary>
	public static bool chunksstop;
	
	public GameObject lifegreen1;
	
	public GameObject lifegreen2;
	
	public GameObject lifegreen3;
	
	public GameObject  lifered;
	
	public GameObject round;


	public GameObject chunks;


	public GameObject clone;


	public GameObject  smoke;



public Vector3 frontoffSets;



	
public Vector3 leftoffSets;
 
public Vector3 riteoffSets;
		
public Vector3 backoffSets;

  



    public GameObject tank2, tank3, tank4;


    /// <summary>
    /// Static, so shared by every instance and kept across scene loads.
    /// </summary>
    public static int countertank2, countertank3, countertank4, countertank5, countertank6;

public static int enemy1, enemy2, enemy3, enemy4, enemy5;

	// Use this for initialization
	void Start ()
	{
        enemy1 = 0;

        enemy2 = 0;
        enemy3 = 0;
        enemy4 = 0;
        enemy5 = 0;

		chunksstop=false;

		

	}
	
	// Update is called once per frame


	void Update () {
	
	

		
		Vector3 forward = transform.TransformDirection(Vector3.forward);
		
		
		
		
		Debug.DrawRay(transform.position+frontoffSets, forward, Color.red);
		
		if(Physics.Raycast(transform.position+frontoffSets, forward,out hit,2))
		{
			
			print("sssss"+hit.collider.name);
			
			if(!chunksstop)
			
			{
				if (hit.collider.tag != "ground" && hit.collider.tag != "extra")
				{


                    print("hittt");
                    chunksstop = true;
                    if (hit.collider.tag == "tank")
                    {

                        // A tank-tagged target must have its smoke object as child 0, which is
                        // then shown.
                        smoke = hit.collider.gameObject.transform.GetChild(0).gameObject;

                        smoke.SetActive(true);
                    }

                    if (hit.collider.name == "tank2")
                    {
                        enemy1++;
                        print("enemy1 " + enemy1);
                    }

                    if (hit.collider.name == "tank3")
                    {
                        enemy2++;
                        print("counter 3 " + enemy2);
                    }
                    if (hit.collider.name == "tank4")
                    {
                        enemy3++;
                        print("counter 3 " + enemy3);
                    }
                    // This test stands apart from the ones above, so a tank3 or tank4 hit raises
                    // both its enemy field and countertank4; for example a tank4 hit takes enemy3
                    // from 0 to 1 and countertank4 from n to n+1.
                    if (hit.collider.name != "tank2")
                    {
                        countertank4++;
                        print("counter 4 " + countertank4);
                    }

                }
			
			}
		
		}

		
		
						Vector3 backfront = transform.TransformDirection(Vector3.back);
		
		
		
		
		Debug.DrawRay(transform.position+backoffSets, backfront, Color.red);
		
		if(Physics.Raycast(transform.position+backoffSets, backfront,out backhit,2))
		{

			print("sssss"+backhit.collider.name);
			
			if(!chunksstop)
			
			{
				if (backhit.collider.tag != "ground" && backhit.collider.tag != "extra")
				{


                    print("hittt");
                    chunksstop = true;
                    if (backhit.collider.tag == "tank")
                    {



                    }

                    // The back ray uses an else-if chain instead, so at most one of countertank2
                    // through countertank6 rises, and it touches no enemy field and no smoke.
                    if (backhit.collider.name == "tank2")
                    {
                        countertank2++;

                        print("counter 2 " + countertank2);
                    }
                    else if (backhit.collider.name == "tank3")
                    {
                        countertank3++;
                        print("counter 3 " + countertank3);


                    }
                    else if (backhit.collider.name == "tank4")
                    {
                        countertank4++;
                        print("counter 4 " + countertank4);

                    }
                    else if (backhit.collider.name == "tank5")
                    {
                        countertank5++;
                        print("counter 5 " + countertank5);

                    }
                    else if (backhit.collider.name == "tank6")
                    {
                        countertank6++;
                        print("counter 6 " + countertank6);
                    }
                    else
                    {

                    }
                }

			}
		
		}

	}
}
