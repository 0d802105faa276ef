using UnityEngine;
using System.Collections;

public class bar2 : MonoBehaviour {

    public static bool gamepaused;//it used to ensure that when game is paused no one can change values in game..
    public static bool playerHealth;
   
    // Use this for initialization
    void Start ()
    {

        playerHealth = false;
        gamepaused = false;
        barstop = false;
        transform.localScale = new Vector3(0.73191f, 1, 0.005145343f);
    }
	
	// Update is called once per frame
	void Update () {

        if (playerHealth == true) // Health bar is decraase on every frame..
        {
            // The bar loses 0.0003 of width each frame while playerHealth is true; from 0.73191
            // that is about 2440 draining frames.
            transform.localScale += new Vector3(-0.0003f, 0, 0);
        }

        if (transform.localScale.x <= 0)// Whenever health bar is fill means player health is zero 
        {
            playerHealth = false;

            StartCoroutine("lvlfailed");
        }

	}

    IEnumerator lvlfailed()
    {
        // WaitForSeconds runs in scaled time, so this wait must finish before timeScale is set to
        // zero.
        yield return new WaitForSeconds(0.1f);
        GameObject.FindWithTag("MainCamera").gameObject.GetComponent<GameDialogs>().Dia_Failed();
        Time.timeScale = 0;
    }

    public static bool barstop = false;
}
