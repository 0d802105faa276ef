/*
 * Sets up the start of a level, choosing by build index what runs before the hero gets control.
 * Levels 3 and 8 run a timed coroutine that animates or swaps the child characters of enemyFake
 * and only then sends f_herostart up from mainCamera2, while levels 4–7 and 9–12 send it at once.
 * Coroutines are started by name string, so renaming one stops it from running without a compile
 * error.
 */
using UnityEngine;
using System.Collections;

public class lvlStart : MonoBehaviour 
{
	/// <summary>
	/// Static, so shared by every instance and kept across scene loads; Start resets it to false
	/// just before testing it, so on level 3 the particle burst always starts.
	/// </summary>
	private static bool particlesstart=false;
	public GameObject hero;
   public GameObject  buttons;
    public GameObject joyssticks;
	public GameObject MD;
	public GameObject timebg;
	public GameObject target;
	public GameObject paused;
    public GameObject mainCamera2;
    public GameObject enemyFake;

    public GameObject gunParticlesPos;
    public GameObject gunparticles;
    private GameObject clone;

    public GameObject enemy1;
    public GameObject enemy2;
    public GameObject enemy3;
	// Use this for initialization
	void Start () 
	{
		MD.SetActive (false);
		timebg.SetActive (true);
		target.SetActive (true);
		hero.SetActive (true);
		buttons.SetActive (true);
		joyssticks.SetActive (true);
        paused.GetComponent<BoxCollider>().enabled = true;
		timebg.SetActive (false);
		target.SetActive (false);
		particlesstart = false;
		// Levels in no branch, such as 0–2, get no coroutine and no f_herostart call.
		if (Application.loadedLevel == 3)
		{
			StartCoroutine ("lvlstart");
			if(!particlesstart)
			{
				particlesstart = true;
				StartCoroutine("particlesStart");

			}
		}
        if (Application.loadedLevel == 4 || Application.loadedLevel == 5 || Application.loadedLevel == 6 || Application.loadedLevel == 7
            || Application.loadedLevel == 9 || Application.loadedLevel == 10 || Application.loadedLevel == 11 || Application.loadedLevel == 12)
		{
			mainCamera2.SendMessageUpwards("f_herostart");
            
		}
        if (Application.loadedLevel == 8)
        {
            StartCoroutine("lvlstart2");
        }
	}
	// Update is called once per frame
	void Update () 
	{
	
	}


	/// <summary>
	/// The waits add up to 7 seconds (2 + 1.8 + 1.5 + 0.7 + 1) before enemyFake is hidden and the
	/// hero is started.
	/// </summary>
	IEnumerator lvlstart()
	{
		yield return new WaitForSeconds (2f);
		enemy1.GetComponent<Animation> ().CrossFade ("dieforward");
		// Children are found by sibling index, so reordering enemyFake's hierarchy changes which
		// character gets each animation.
		enemyFake.transform.GetChild (12).GetComponent<Animation> ().CrossFade ("idle");
		enemyFake.transform.GetChild (5).GetComponent<Animation> ().CrossFade ("S_Say_No");
		enemyFake.transform.GetChild (6).GetComponent<Animation> ().CrossFade ("S_Say_No");
		enemyFake.transform.GetChild (7).GetComponent<Animation> ().CrossFade ("S_Say_No");
		enemyFake.transform.GetChild (8).GetComponent<Animation> ().CrossFade ("S_Say_No");
		enemyFake.transform.GetChild (9).GetComponent<Animation> ().CrossFade ("S_Say_No");
		enemyFake.transform.GetChild (10).GetComponent<Animation> ().CrossFade ("S_Say_No");
		yield return new WaitForSeconds (1.8f);
		enemyFake.transform.GetChild (13).GetComponent<Animation> ().CrossFade ("run");
		enemyFake.transform.GetChild (14).GetComponent<Animation> ().CrossFade ("run");
		enemyFake.transform.GetChild (13).GetComponent<CharterScript>().enabled = true;
		enemyFake.transform.GetChild (14).GetComponent<CharterScript>().enabled = true;

		yield return new WaitForSeconds (1.5f);
		// Child 13 stops at 5.3 s and child 14 at 6.0 s, each by halting run, crossfading to idle
		// and disabling its CharterScript.
		enemyFake.transform.GetChild (13).GetComponent<Animation> ().Stop ("run");
		enemyFake.transform.GetChild (13).GetComponent<Animation> ().CrossFade ("idle");
		enemyFake.transform.GetChild (13).GetComponent<CharterScript>().enabled = false;
		yield return new WaitForSeconds (.7f);
		enemyFake.transform.GetChild (14).GetComponent<Animation> ().Stop ("run");
		enemyFake.transform.GetChild (14).GetComponent<Animation> ().CrossFade ("idle");
		enemyFake.transform.GetChild (14).GetComponent<CharterScript>().enabled = false;
		yield return new WaitForSeconds (1f);
		enemyFake.SetActive(false);
		mainCamera2.SendMessageUpwards ("f_herostart");
	}

    IEnumerator lvlstart2()
    {
        // After 4 s children 4 and 13 are hidden; after 14 s in all, enemyFake is swapped for the
        // three real enemies.
        yield return new WaitForSeconds(4f);
        enemyFake.transform.GetChild(4).gameObject.SetActive(false);
        enemyFake.transform.GetChild(13).gameObject.SetActive(false);
        yield return new WaitForSeconds(10f);
        enemyFake.SetActive(false);
        enemy1.SetActive(true);
        enemy2.SetActive(true);
        enemy3.SetActive(true);
        mainCamera2.SendMessageUpwards("f_herostart");
    }

    IEnumerator particlesStart()
    {
        // Runs five times (i = 0 to 4), 0.4 s per pass, so five effects spawn over 2 s; clone
        // keeps only the last one.
        for(int i=0; i<= 4; i++)
        {
            yield return new WaitForSeconds(0.1f);
            clone = Instantiate(gunparticles, gunParticlesPos.transform.position, gunParticlesPos.transform.rotation)as GameObject;
            yield return new WaitForSeconds(0.3f);
        }
    }


	public void Btn_Play()
	{
	}
}
