/*
 * Three seconds after the scene starts, turns off the CharterScript component on the target, then
 * waits two more seconds before finishing.
 */
using UnityEngine;
using System.Collections;

public class cameraControll : MonoBehaviour {
	
	public GameObject targetObject;
	void Start () {
		StartCoroutine("delayTime");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	IEnumerator delayTime(){
		yield return new WaitForSeconds(3);
		targetObject.GetComponent<CharterScript>().enabled=false;

		yield return new WaitForSeconds(2);
	}
	
	
}
