/*
 * Scales coordinates from an 800 by 480 reference layout to the current screen. getX matches
 * percX, and getY matches percY.
 */
using UnityEngine;
using UnityEngine.UI;

public class Utils {

	public static float getX(float valX){

		// For example, valX 400 on a screen 1920 wide gives 50 percent, so 960.
		float widthPercent = (valX/800)*100;
		return (widthPercent/100)*Screen.width;

	}

	public static float getY(float valY){

		float heightPercent = (valY/480)*100;
		return (heightPercent/100)*Screen.height;

	}

	public static float percX(float valX){
		float widthPercent = (valX/800)*100;
		return (widthPercent/100)*Screen.width;
	}

	public static float percY(float valY){
		float heightPercent = (valY/480)*100;
		return (heightPercent/100)*Screen.height;
	}

	/// <summary>
	/// Not static, so a Utils instance is needed.
	/// </summary>
	public bool isBackKeyPressed(){
		return Input.GetKeyDown (KeyCode.Escape);
	}
}
