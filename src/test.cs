/*
 * Logs, each frame, the first collider within 10 units forward of position plus frontoffSets; the
 * drawn line is 8 units long because the direction is scaled by 8.
 */
using UnityEngine;

public class test : MonoBehaviour {

   private RaycastHit hit;


    public Vector3 frontoffSets;



    public Vector3 leftoffSets;

    public Vector3 riteoffSets;

    public Vector3 backoffSets;

// Use this for initialization
void Start () {
	
	}
	
	// Update is called once per frame
	    void Update ()


    {
        Vector3 forward = transform.TransformDirection(Vector3.forward*8);




        Debug.DrawRay(transform.position + frontoffSets, forward, Color.red);

        if (Physics.Raycast(transform.position + frontoffSets, forward, out hit, 10))
        {
            print(hit.collider.name);
        }
    }
}
