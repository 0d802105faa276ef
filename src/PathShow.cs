/*
 * Draws editor gizmo lines joining each descendant transform to the previous one in hierarchy
 * order, so the chain appears as a path.
 */
using UnityEngine;

public class PathShow : MonoBehaviour {

	public Transform[] AllPaths;
	public Color Cgizmoz;


	void OnDrawGizmos () {   

		AllPaths = GetComponentsInChildren<Transform>();



		for(int i = 0; i < AllPaths.Length; i++){   
			
			if(i > 1 && AllPaths[i] != transform){     
				
				int j = i - 1;  
				Gizmos.DrawLine(AllPaths[j].position, AllPaths[i].position );    
			}    
		}  
	} 
}
