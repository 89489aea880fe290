/*
 * Drives the menu screen by switching GameObject panels on and off in response to public methods
 * called from UI buttons, and opens store pages. The expected flow is Play, which hides the menu
 * and camera object and shows the mode list, then a ModeN call, which shows one level panel and
 * hides Scenemode. back returns from any of these to the menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class ManuSceneScript : MonoBehaviour {

	// Use this for initialization
	private void Start () {
		// Time.timeScale is static and survives scene loads, so this puts the game back to normal
		// speed.
		Time.timeScale = 1;
	}
	
	// Update is called once per frame
	private void  Update (){
	
		if (Input.GetKeyDown (KeyCode.Escape)) {
		}
	}
	//////////////////////////////
	/////////back//////////////////
	/////////////////////////////
	public void back () {
		// Hides every level panel and the mode list, then restores the menu and the camera object
		// that Play turned off.
		Lvlscen1.SetActive (false);
		lvlscen2.SetActive (false);
		levlscene3.SetActive (false);
		LevelsMode.SetActive (false);
		menu.SetActive (true);
		Cam.SetActive (true);
	}



	//////////////////////////////
	/////////levels//////////////////
	/////////////////////////////
	public void  Mode1 (){
	Lvlscen1.SetActive (true);
	Scenemode.SetActive (false);
	
	}
	public void  Mode2 (){
		lvlscen2.SetActive (true);
		Lvlscen1.SetActive (false);
		levlscene3.SetActive (false);
		Scenemode.SetActive (false);
		
	}
	
	public void Mode3 () {
		lvlscen2.SetActive (false);
		Lvlscen1.SetActive (false);
		levlscene3.SetActive (true);
		Scenemode.SetActive (false);

	}

	//////////////////////////////
	/////////main menu//////////////////
	/////////////////////////////
	
	public GameObject LevelsMode;

	public GameObject menu;
	public GameObject Lvlscen1;

	public GameObject Scenemode;

	public GameObject lvlscen2;

	public GameObject levlscene3;
	public GameObject Cam;

	public void  Play (){
		// The camera object stays off only while the mode list is showing; back turns it on again.
		Cam.SetActive (false);
		LevelsMode.SetActive (true);
		menu.SetActive (false);

	}
	public void  More (){
		// Hands the address to the platform, which opens it in a browser or store app.
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Studio");
	}
	public void  rate (){
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.parkinggame");
	}
		
}
