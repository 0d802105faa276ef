using UnityEngine;

public class asdasdasd : MonoBehaviour {

	public GameObject water;
	public GameObject waterfall;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// This needs a Collider on this object. It only turns the waterfall on, and nothing here turns
	/// it off.
	/// </summary>
	void OnMouseDown(){
	waterfall.SetActive(true);	
	}
}
