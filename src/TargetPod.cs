/*
 * Turns this object toward the current objective each frame. It branches on the loaded scene index
 * and on static progress counters from CollisionDetection, firearea and playsript, calling LookAt
 * on the matching target. Only the fields used by the current scene need assigning. Within a scene
 * the checks run in order, so when several match, the last LookAt wins.
 */
using UnityEngine;

public class TargetPod : MonoBehaviour {
public GameObject car ;
	//level7 enemy1
	public GameObject enemy2;
	public GameObject enemy1 ;
	//level11
	public GameObject enemy3 ;
	public GameObject destination;
//level8
	public  GameObject tank1;
	public GameObject tank2  ;
	//level9
	public GameObject heli ;
	public GameObject helipad;
	//level12
	public GameObject tank3  ;
	//level13
	public GameObject tank4;
	//level6
	public GameObject bike ;
	public GameObject bikehouse ;
	//level10
	public GameObject bikedestinationenemy;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {


		// Scene 3 steps through car, destination, then enemy2 as counterarrowcar goes 0, 1, 2; any
		// other value calls no LookAt, leaving the previous rotation.
		if (Application.loadedLevel == 3) {


			if (CollisionDetection.counterarrowcar == 0) {
				transform.LookAt (car.transform);
			}

			if (CollisionDetection.counterarrowcar == 1) {
				transform.LookAt (destination.transform);
				
				
			}
			if (CollisionDetection.counterarrowcar == 2) {
				transform.LookAt (enemy2.transform);
				
				
			}
		}
//level 4====================================================== 
		if (Application.loadedLevel == 4) {
			
			
			// Scene 4 and the first two steps of scenes 8, 12 and 16 share this order: tank1, then
			// tank2.
			if (CollisionDetection.counterarrowtank == 0) {
				transform.LookAt (tank1.transform);
			}
			
			if (CollisionDetection.counterarrowtank == 1) {
				transform.LookAt (tank2.transform);

				
				
			}
				
			}
//level 5&9&13&17====level5 copter=========================================
		if (Application.loadedLevel ==5||Application.loadedLevel == 9||Application.loadedLevel == 9||
		    Application.loadedLevel == 13|| Application.loadedLevel == 17) {
			
			
			// One block serves scenes 5, 9, 13 and 17: it aims at heli first, then at helipad once
			// counterarrowheli reaches 1.
			if (CollisionDetection.counterarrowheli == 0) {
					transform.LookAt (heli.transform);
				}
			
			if (CollisionDetection.counterarrowheli == 1) {
					transform.LookAt (helipad.transform);
					
					
				}
			}

			//level 6==============================INDUCTOR==========================================
		if (Application.loadedLevel == 6) {
			
			
			// Scenes 6 and 14 use counterarrowbike: bike at 0, bikehouse at 1.
			if (CollisionDetection.counterarrowbike == 0) {
				transform.LookAt (bike.transform);
			}
			
			if (CollisionDetection.counterarrowbike == 1) {
				transform.LookAt (bikehouse.transform);
				
				
			}
			
		}
		//level14==============================INDUCTOR==========================================
		if (Application.loadedLevel == 14) {
			
			
			if (CollisionDetection.counterarrowbike == 0) {
				transform.LookAt (bike.transform);
			}
			
			if (CollisionDetection.counterarrowbike == 1) {
				transform.LookAt (bikehouse.transform);
				
				
			}
			
		}
		//level 10==============================INDUCTOR2==========================================
		if (Application.loadedLevel == 10) {
			
			
			// Scene 10 reuses the bike counter, but its second and third steps aim at
			// bikedestinationenemy and enemy1 instead of bikehouse.
			if (CollisionDetection.counterarrowbike == 0) {
				transform.LookAt (bike.transform);
			}
			
			if (CollisionDetection.counterarrowbike == 1) {
				transform.LookAt (bikedestinationenemy.transform);
				
				
			}
			if (CollisionDetection.counterarrowbike == 2) {
				transform.LookAt (enemy1.transform);
				
				
			}
			
		}
        //level 7==============================CAR==========================================
		if (Application.loadedLevel == 7) {
			
			
			if (CollisionDetection.counterarrowcar == 0) {
				transform.LookAt (car.transform);
			}
			
			if (CollisionDetection.counterarrowcar == 1) {
				transform.LookAt (destination.transform);
				
				
			}
			if (CollisionDetection.counterarrowcar == 2) {
				transform.LookAt (enemy2.transform);
				
				
			}
			// Checked after the car counter, so with counterarrowcar 2 and firearea.counter 1 the
			// object ends the frame facing enemy1, not enemy2.
			if(firearea.counter==1){
				transform.LookAt (enemy1.transform);
				
			}
			
		}
		//level 8==============================tank==========================================
		if (Application.loadedLevel == 8) {
			
			
			if (CollisionDetection.counterarrowtank == 0) {
				transform.LookAt (tank1.transform);
			}
			
			if (CollisionDetection.counterarrowtank == 1) {
				transform.LookAt (tank2.transform);
				
				
			}
			// A playsript.enemycounter of 1 overrides the tank counter steps and points at tank3.
			if( playsript.enemycounter ==1){
				transform.LookAt (tank3.transform);
				
				
			}
			
			
		}
		//level 12 and 16==============================tank1==================================
		if (Application.loadedLevel == 12||Application.loadedLevel == 16) {
			
			
			// Scenes 12 and 16 extend scene 8 with a fourth target: an enemycounter of 2 aims at
			// tank4. The two playsript checks exclude each other, but either one still overrides
			// counterarrowtank.
			if (CollisionDetection.counterarrowtank == 0) {
				transform.LookAt (tank1.transform);
			}
			
			if (CollisionDetection.counterarrowtank == 1) {
				transform.LookAt (tank2.transform);
				
				
			}
			if( playsript.enemycounter ==1){
				transform.LookAt (tank3.transform);
				
				
			}
			if( playsript.enemycounter ==2){
				transform.LookAt (tank4.transform);
				
				
			}
			
			
		}
		//level 11=============================CAR=========================================
		if (Application.loadedLevel == 11) {
			
			
			if (CollisionDetection.counterarrowcar == 0) {
				transform.LookAt (car.transform);
			}
			
			if (CollisionDetection.counterarrowcar == 1) {
				transform.LookAt (destination.transform);
				
				
			}
			if (CollisionDetection.counterarrowcar == 2) {
				transform.LookAt (enemy2.transform);
				
				
			}
			if(firearea.counter==1){
				transform.LookAt (enemy1.transform);
				
			}
			// Scenes 11 and 15 run identical checks; a firearea.counter of 2 moves the aim from
			// enemy1 to enemy3, still overriding the car steps.
			if(firearea.counter==2){
				transform.LookAt (enemy3.transform);
				
			}
			
		}
		// level15 ==============================CAR==========================================
		if (Application.loadedLevel == 15) {
			
			
			if (CollisionDetection.counterarrowcar == 0) {
				transform.LookAt (car.transform);
			}
			
			if (CollisionDetection.counterarrowcar == 1) {
				transform.LookAt (destination.transform);
				
				
			}
			if (CollisionDetection.counterarrowcar == 2) {
				transform.LookAt (enemy2.transform);
				
				
			}
			if(firearea.counter==1){
				transform.LookAt (enemy1.transform);
				
			}
			if(firearea.counter==2){
				transform.LookAt (enemy3.transform);
				
			}
			
		}
		  
	}
}
