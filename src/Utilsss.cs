/*
 * Scales coordinates given for an 800 by 480 layout to the current screen: a value is divided by
 * the reference size and multiplied by the screen size, so 400 on a 1600-wide screen gives 800.
 */
using UnityEngine;

public class Utilsss {
	
	public static float getX(float valX) {
		float temp = ((valX / 800) * 100);	
		return ((temp / 100) * Screen.width); 
	}
	
	public static float getY(float valY) {
		float temp = ((valY / 480) * 100);	
		return ((temp / 100) * Screen.height); 
	}
	
	/*---------------------------------------
	 * Checking Back Key Input 
	 *--------------------------------------- */
	public bool isBackKeyPressed() {
		// GetKeyDown is true only during the frame the key goes down.
		if(Input.GetKeyDown(KeyCode.Escape)) {
			return true;
		}
		return false;
		
	}
	
	public static float percX(float valX)
	{
		float temp = ((valX / 800) * 100);	
		return ((temp / 100) * Screen.width); 
	}
	
	public static float percY(float valY)
	{
		float temp = ((valY / 480) * 100);	
		return ((temp / 100) * Screen.height); 
	}
}
