using UnityEngine;

/// <summary>
/// Follows the target on X and Z but keeps its own height.
/// </summary>
public class targetflow : MonoBehaviour {

	public Transform target;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	      transform.position=new Vector3(target.transform.position.x,transform.position.y,target.transform.position.z);
		
	}
}
