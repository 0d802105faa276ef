using UnityEngine;
using System.Collections;

/// <summary>
/// Removes this cutscene object after 30 seconds and hands control back to the player.
/// </summary>
public class pizaboywalk : MonoBehaviour {

    public   GameObject gamecontrols;



	// Use this for initialization
	void Start () {

        StartCoroutine("endWalk");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    IEnumerator endWalk()
    {
        yield return new WaitForSeconds(30);
        Destroy(transform.gameObject);
        // Destroy takes effect at frame end, so the following lines still run.
        GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetTar2");
        gamecontrols.SetActive(true);


    }


}
