using UnityEngine;

/// <summary>
/// Spins about Y at 18 degrees per second regardless of frame rate.
/// </summary>
public class rotationexcavator : MonoBehaviour {


	
public Texture trexdifuse1;
public Texture  t2;

	
	// Use this for initialization
	void Start () {

	}
	void Changemat()
	{
	}
	// Update is called once per frame
	void Update () {
		
			transform.Rotate(0, 18 * Time.deltaTime, 0);
	}
}
