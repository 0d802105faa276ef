/*
 * Shows MD when the level begins, then after three seconds hides it and enables the pause
 * BoxCollider and the main camera's TimeController, so timing and pausing only start once MD is
 * gone.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LevelStart : MonoBehaviour {
	public GameObject MD;
	public GameObject LSB;
	public GameObject Loading;
	public GameObject pizzaWalkChar;
	public Camera cam;
	public GameObject personwalk, person2;
	public GameObject bull1, bull2;

	//ray variables
	RaycastHit hit;
	Ray ray;
	
	void Start () 
	{
		MD.SetActive(true);
		StartCoroutine("levelStart");
	}
	
	void Update () 
	{

		ray = cam.ScreenPointToRay(Input.mousePosition);

		if (Input.GetMouseButtonDown(0) && Physics.Raycast(ray, out hit) && hit.collider.gameObject == LSB)
		{
			
		}

	}
	
	IEnumerator levelStart()
	{
		yield return new WaitForSeconds (3);
		MD.SetActive(false);
		// Both lookups expect one object tagged pause and one tagged MainCamera in the scene.
		GameObject.FindWithTag("pause").GetComponent<BoxCollider>().enabled = true;
		GameObject.FindWithTag("MainCamera").GetComponent<TimeController>().enabled = true;
		
	}
}
