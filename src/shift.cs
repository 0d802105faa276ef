using UnityEngine;

public class shift : MonoBehaviour {

public GameObject t;

// Use this for initialization

public	Material[] materials;
	void Start () {

// Copies exactly 11 materials; t's renderer must have at least 11 or this throws.
materials=new Material[11];
		for(int i=0;i<materials.Length;i++)
		{

			materials[i]=t.transform.GetComponent<Renderer>().materials[i];
		}

	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}
