using UnityEngine;

public class s : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {


        // Play restarts the clip every frame, so only its first frame is heard.
        transform.GetComponent<AudioSource>().Play();
	}
}
