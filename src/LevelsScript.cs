/*
 * Drives a level-select screen. On start it deactivates the first entries of levels, counted from
 * the saved opl preference. Escape leaves for the menu scene. Each levelN method loads its own
 * scene and shows a loading child.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelsScript : MonoBehaviour {

	/// <summary>
	/// Assigned in the Inspector; it must hold more than opl entries, or Start indexes past its
	/// end.
	/// </summary>
	public GameObject[] levels;

	// Use this for initialization
	void Start () {
		// GetInt returns 0 when opl has never been saved, so even then levels[0] is deactivated.
		int levelsopen = PlayerPrefs.GetInt ("opl");
		// The loop is inclusive, so it covers opl + 1 entries. For example, opl = 2 deactivates
		// levels[0], levels[1] and levels[2].
		for (int i = 0; i <= levelsopen; i++) {
			levels[i].SetActive (false);
		}
	}
	
	// Update is called once per frame
	void Update () {

		// On Android the back key arrives as KeyCode.Escape, so this also handles the hardware
		// back button.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.LoadLevel("ManuScene");
		}

	}

	/// <summary>
	/// Every one of the thirty levelN methods is public, parameterless and void, so it can be bound
	/// to a UI button event. Each requests the scene named after it and then shows the loading
	/// child.
	/// </summary>
	public void level1(){

		Application.LoadLevel("Level1");
		// FindChild searches only direct children. If no child is named loading, .gameObject
		// throws NullReferenceException.
		transform.FindChild ("loading").gameObject.SetActive (true);
		
	}

	public void level2(){

		Application.LoadLevel("Level2");
		transform.FindChild ("loading").gameObject.SetActive (true);

	}

	public void level3(){

		Application.LoadLevel("Level3");
		transform.FindChild ("loading").gameObject.SetActive (true);

	}
	public void level4(){
		
		Application.LoadLevel("Level4");
		transform.FindChild ("loading").gameObject.SetActive (true);
		
	}
	
	public void level5(){
		
		Application.LoadLevel("Level5");
		transform.FindChild ("loading").gameObject.SetActive (true);
		
	}

	public void level6(){
		
		Application.LoadLevel("Level6");
		transform.FindChild ("loading").gameObject.SetActive (true);
		
	}

	public void level7(){
		
		Application.LoadLevel("Level7");
		transform.FindChild ("loading").gameObject.SetActive (true);
		
	}
	
	public void level8(){
		
		Application.LoadLevel("Level8");
		transform.FindChild ("loading").gameObject.SetActive (true);
		
	}
	
	public void level9(){
		
		Application.LoadLevel("Level9");
		transform.FindChild ("loading").gameObject.SetActive (true);
		
	}
	public void level10(){
		
		Application.LoadLevel("Level10");
		transform.FindChild ("loading").gameObject.SetActive (true);
		
	}
	
	public void level11(){
		
		Application.LoadLevel("Level11");
		transform.FindChild ("loading").gameObject.SetActive (true);
		
	}
	
	public void level12(){
		
		Application.LoadLevel("Level12");
		transform.FindChild ("loading").gameObject.SetActive (true);
		
	}
	
	public void level13(){
		
		Application.LoadLevel("Level13");
		transform.FindChild ("loading").gameObject.SetActive (true);
		
	}
	
	public void level14(){
		
		Application.LoadLevel("Level14");
		transform.FindChild ("loading").gameObject.SetActive (true);
		
	}
	
	public void level15(){
		
		Application.LoadLevel("Level15");
		transform.FindChild ("loading").gameObject.SetActive (true);
		
	}
	
	public void level16(){
		
		Application.LoadLevel("Level16");
		transform.FindChild ("loading").gameObject.SetActive (true);
		
	}
	
	public void level17(){
		
		Application.LoadLevel("Level17");
		transform.FindChild ("loading").gameObject.SetActive (true);
		
	}
	
	public void level18(){
		
		Application.LoadLevel("Level18");
		transform.FindChild ("loading").gameObject.SetActive (true);
		
	}
	
	public void level19(){
		
		Application.LoadLevel("Level19");
		transform.FindChild ("loading").gameObject.SetActive (true);
		
	}
	
	public void level20(){
		
		Application.LoadLevel("Level20");
		transform.FindChild ("loading").gameObject.SetActive (true);
		
	}

	public void level21(){
		
		Application.LoadLevel("Level21");
		transform.FindChild ("loading").gameObject.SetActive (true);
		
	}
	
	public void level22(){
		
		Application.LoadLevel("Level22");
		transform.FindChild ("loading").gameObject.SetActive (true);
		
	}
	
	public void level23(){
		
		Application.LoadLevel("Level23");
		transform.FindChild ("loading").gameObject.SetActive (true);
		
	}
	
	public void level24(){
		
		Application.LoadLevel("Level24");
		transform.FindChild ("loading").gameObject.SetActive (true);
		
	}
	
	public void level25(){
		
		Application.LoadLevel("Level25");
		transform.FindChild ("loading").gameObject.SetActive (true);
		
	}

	public void level26(){
		
		Application.LoadLevel("Level26");
		transform.FindChild ("loading").gameObject.SetActive (true);
		
	}
	
	public void level27(){
		
		Application.LoadLevel("Level27");
		transform.FindChild ("loading").gameObject.SetActive (true);
		
	}

	public void level28(){
		
		Application.LoadLevel("Level28");
		transform.FindChild ("loading").gameObject.SetActive (true);
		
	}
	
	public void level29(){
		
		Application.LoadLevel("Level29");
		transform.FindChild ("loading").gameObject.SetActive (true);
		
	}
	
	/// <summary>
	/// The last handler. Another level needs its own method, a scene named the same way, and that
	/// scene in the build settings.
	/// </summary>
	public void level30(){
		
		Application.LoadLevel("Level30");
		transform.FindChild ("loading").gameObject.SetActive (true);
		
	}
}
