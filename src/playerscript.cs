/*
 * Each frame casts four 4-unit rays along the object's local front, back, left and right axes,
 * each from the position plus its own offset, and kills any collider tagged enemy that one of them
 * touches. A kill raises the static firearea.counter and turns off the enemy's BoxCollider, so
 * later frames' rays pass it by instead of counting it again. It also plays the death animation,
 * disables CharterScript, and hides round and the three green bars at once. The red bar is hidden
 * two seconds later through lifereddisable.
 */
using UnityEngine;
using System.Collections;

public class playerscript : MonoBehaviour {
	
	private RaycastHit hit;
	
		/// <summary>
		/// Each direction has its own hit field, and each ray's enemy handling reads its own.
		/// </summary>
		private RaycastHit lefthit;	
		private RaycastHit ritehit;
		private RaycastHit backhit;
	
		private Ray ray;
		/// <summary>
		/// lifegreen1 through round are reassigned on every kill, so after several kills they hold
		/// the children of the most recent enemy only.
		/// </summary>
		public GameObject lifegreen1;
		
		public GameObject lifegreen2;
	
		public GameObject lifegreen3;
	
		public GameObject lifered;
	
		public GameObject round;
		

			/// <summary>
			/// Added to transform.position in world space without rotating with the object, so an
			/// offset keeps its world direction as the object turns.
			/// </summary>
			public Vector3 frontoffSets;



	
		public Vector3 leftoffSets;
	 
		public Vector3 riteoffSets;
		
		public Vector3 backoffSets;

	
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update ()
    {
        // Logs the shared firearea.counter every frame.
        print("counter   "+firearea.counter);
		

		Vector3 forward = transform.TransformDirection(Vector3.forward);
		
		
		
		
		// forward is a unit vector, so the drawn line is 1 unit long while the cast below reaches
		// 4.
		Debug.DrawRay(transform.position+frontoffSets, forward, Color.red);
		
		// The cast stops at the first collider in its way, so an enemy behind any other collider
		// within 4 units is not reached.
		if(Physics.Raycast(transform.position+frontoffSets, forward,out hit,4))
		{
			print("sssss"+hit.collider.name);
			

			
			
			
			if(hit.collider.tag=="enemy")
			{
				
				firearea.counter++;
				
				
			// An enemy-tagged collider's object must carry a BoxCollider, an Animation and a
			// CharterScript, or these calls fail with a null reference.
			hit.collider.gameObject.GetComponent<BoxCollider>().enabled=false;
				
				
				
			hit.collider.gameObject.GetComponent<Animation>().CrossFade("death");
                // Child order is fixed: three green bars, then the red bar, then round, so an
                // enemy needs at least five children or GetChild fails.
                lifegreen1 =	hit.collider.gameObject.transform.GetChild(0).gameObject;
				
				
		lifegreen2 =	hit.collider.gameObject.transform.GetChild(1).gameObject;
				
		lifegreen3 =	hit.collider.gameObject.transform.GetChild(2).gameObject;
				
	lifered = 	hit.collider.gameObject.transform.GetChild(3).gameObject;
				
		    round =    hit.collider.gameObject.transform.GetChild(4).gameObject;
				
			hit.collider.gameObject.transform.GetComponent<CharterScript>().enabled=false;

				
			 round.SetActive(false);
				 
				 lifegreen1.SetActive(false);

				
			 	 lifegreen2.SetActive(false);

				lifegreen3.SetActive(false);
				
				StartCoroutine("lifereddisable", lifered);

			}
			

			
			
		}
		
		
		
		
		
		
		
		

				Vector3 backfront = transform.TransformDirection(Vector3.back);
		
		
		
		
		Debug.DrawRay(transform.position+backoffSets, backfront, Color.red);
		
		// Same handling as the front ray, along the local back axis from backoffSets; a rule
		// changed for one direction has to be changed in all four blocks.
		if(Physics.Raycast(transform.position+backoffSets, backfront,out backhit,4))
		{

			print("sssss"+backhit.collider.name);
			

			
			
			
			if(backhit.collider.tag=="enemy")
			{
				
				firearea.counter++;
				
				
			backhit.collider.gameObject.GetComponent<BoxCollider>().enabled=false;
				
				
				
			backhit.collider.gameObject.GetComponent<Animation>().CrossFade("death");
                lifegreen1 =	backhit.collider.gameObject.transform.GetChild(0).gameObject;
				
				
		lifegreen2 =	backhit.collider.gameObject.transform.GetChild(1).gameObject;
				
		lifegreen3 =	backhit.collider.gameObject.transform.GetChild(2).gameObject;
				
	lifered = 	backhit.collider.gameObject.transform.GetChild(3).gameObject;
				
		    round =    backhit.collider.gameObject.transform.GetChild(4).gameObject;
				
			backhit.collider.gameObject.transform.GetComponent<CharterScript>().enabled=false;

				
			 round.SetActive(false);
				 
				 lifegreen1.SetActive(false);

				
			 	 lifegreen2.SetActive(false);

				lifegreen3.SetActive(false);
				
				StartCoroutine("lifereddisable", lifered);

			}
			
			

			
		}
		
		
			Vector3 left = transform.TransformDirection(Vector3.left);
		
		
		
		
		Debug.DrawRay(transform.position+leftoffSets, left, Color.red);
		
		// Local left axis, from leftoffSets.
		if(Physics.Raycast(transform.position+leftoffSets, left,out lefthit,4))
		{
			print("sssss"+lefthit.collider.name);
			

			
			
			
			if(lefthit.collider.tag=="enemy")
			{
				
				firearea.counter++;
				
				
			lefthit.collider.gameObject.GetComponent<BoxCollider>().enabled=false;
				
				
				
			lefthit.collider.gameObject.GetComponent<Animation>().CrossFade("death");
                lifegreen1 =	lefthit.collider.gameObject.transform.GetChild(0).gameObject;
				
				
		lifegreen2 =	lefthit.collider.gameObject.transform.GetChild(1).gameObject;
				
		lifegreen3 =	lefthit.collider.gameObject.transform.GetChild(2).gameObject;
				
	lifered = 	lefthit.collider.gameObject.transform.GetChild(3).gameObject;
				
		    round =    lefthit.collider.gameObject.transform.GetChild(4).gameObject;
				
			lefthit.collider.gameObject.transform.GetComponent<CharterScript>().enabled=false;

				
			 round.SetActive(false);
				 
				 lifegreen1.SetActive(false);

				
			 	 lifegreen2.SetActive(false);

				lifegreen3.SetActive(false);
				
				StartCoroutine("lifereddisable", lifered);

			}

			

			
		}
		
		
		
		
		
		Vector3 rite = transform.TransformDirection(Vector3.right);
		
		
		
		
		Debug.DrawRay(transform.position+riteoffSets, rite, Color.red);
		
		// Local right axis, from riteoffSets.
		if(Physics.Raycast(transform.position+riteoffSets, rite,out ritehit,4))
		{
			print("sssss"+ritehit.collider.name);
			

			
			
			
			if(ritehit.collider.tag=="enemy")
			{
				
				firearea.counter++;
				
				
			ritehit.collider.gameObject.GetComponent<BoxCollider>().enabled=false;
				
				
				
			ritehit.collider.gameObject.GetComponent<Animation>().CrossFade("death");
                lifegreen1 =	ritehit.collider.gameObject.transform.GetChild(0).gameObject;
				
				
		lifegreen2 =	ritehit.collider.gameObject.transform.GetChild(1).gameObject;
				
		lifegreen3 =	ritehit.collider.gameObject.transform.GetChild(2).gameObject;
				
	lifered = 	ritehit.collider.gameObject.transform.GetChild(3).gameObject;
				
		    round =    ritehit.collider.gameObject.transform.GetChild(4).gameObject;
				
			ritehit.collider.gameObject.transform.GetComponent<CharterScript>().enabled=false;

				
			 round.SetActive(false);
				 
				 lifegreen1.SetActive(false);

				
			 	 lifegreen2.SetActive(false);

				lifegreen3.SetActive(false);
				
				StartCoroutine("lifereddisable", lifered);

			}
			

			
		}
		
		
		
		
			
		


	}
		
		/// <summary>
		/// Hides the red bar it is handed, so each killed enemy's bar goes even when a second kill
		/// comes within two seconds.
		/// </summary>
		IEnumerator lifereddisable(GameObject lifered)
		{
			
				// WaitForSeconds uses scaled time, so while Time.timeScale is 0 the bar stays
				// visible.
				yield return new WaitForSeconds(2f);
			lifered.SetActive(false);
			
			
		}
}
