using UnityEngine;

public class s : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {


        // Started only when not already playing, so the clip is not restarted every frame.
        if (!transform.GetComponent<AudioSource>().isPlaying)
            transform.GetComponent<AudioSource>().Play();
	}
}
