/*
 * Runs a timed sequence once: after 10.7 seconds it hides the box, shows the pizza and plays
 * idlebaba on animationBaba.
 */
using UnityEngine;
using System.Collections;

public class pizzaboy1 : MonoBehaviour {

    public GameObject pizzaboyBox;

    public GameObject pizza;

    public GameObject animationBaba;

	// Use this for initialization
	void Start () {
        StartCoroutine("pizzaboy");

	}
	
	// Update is called once per frame
	void Update () {
	
	}


    IEnumerator pizzaboy()
    {

        yield return new WaitForSeconds(10.7f);
        pizzaboyBox.SetActive(false);
        pizza.SetActive(true);
        animationBaba.GetComponent<Animation>().Play("idlebaba");
        yield return new WaitForSeconds(10.7f);
        // Another 10.7 seconds later, it destroys its own object.
        Destroy(transform.gameObject);


    }
}
