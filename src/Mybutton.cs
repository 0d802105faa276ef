/*
 * Tests whether the mouse is over a given object. The static HitChecker calls forward to the
 * instance stored in Start, so Start must have run first. Basichit casts a ray from the mouse
 * through the main or given camera and returns true only if the first collider hit belongs to
 * button.
 */
using UnityEngine;

public class Mybutton : MonoBehaviour {

	RaycastHit hit;
	Ray ray;


	public static Mybutton mybutton;

	// Use this for initialization
	void Start () {
		mybutton = new Mybutton();
	}

	public static bool HitChecker(GameObject button){
		
	  return mybutton.Basichit (button);
	}
	public static bool HitChecker(GameObject button, Camera hcamera){
		
		return mybutton.Basichit (button, hcamera);
	}

   public bool Basichit(GameObject button){
		
	   ray = Camera.main.ScreenPointToRay(Input.mousePosition);

		if (Physics.Raycast(ray, out hit))
		{
			if (hit.collider.gameObject == button){
					
				return true;
			}
			else
			{
				return false;
			}
		}
		return false;
	}

	public bool Basichit(GameObject button,Camera camera){

		ray = camera.ScreenPointToRay(Input.mousePosition);
		
		if (Physics.Raycast(ray, out hit))
		{
			if (hit.collider.gameObject == button){
				
				return true;
			}
			else
			{
				return false;
			}
		}
		return false;
	}
}
