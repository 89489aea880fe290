/*
 * Holds the level's pause and result state. isfailed or isfinish records the outcome, hides the
 * control buttons and may show one interstitial; Update then counts 29 more frames before showing
 * the failed or complete panel and setting the static pause flag. While that flag is set, Update
 * freezes time and mutes audio each frame. Escape toggles the pause panel when no result panel is
 * up.
 */
using UnityEngine;

public class GAMEStates : MonoBehaviour {
	public GameObject failed,pause, complete,butttons,btn,loading;
	public static bool ispauseActive;
	bool isfail,iscomplete;
	/// <summary>
	/// Zero means no result yet. The first isfailed or isfinish sets it to 1, which blocks the
	/// other, and Update counts it up to 30.
	/// </summary>
	int resultFrames;
	/// <summary>
	/// adStage is 1 until an interstitial has shown, then 2, so each scene instance shows at most
	/// one ad.
	/// </summary>
	AdmobMIRETRA_Interstitial interstitialobj;int adStage;
	// Use this for initialization
	void Start () {
		resultFrames = 0;
		if(GameObject.Find("AdmobMIRETRAInterstitialObject")!=null)
		{
		interstitialobj=GameObject.Find("AdmobMIRETRAInterstitialObject").GetComponent<AdmobMIRETRA_Interstitial>();
		}
		adStage = 1;
	}
	
	// Update is called once per frame
	void Update () {
	
		if (resultFrames >0) {
						resultFrames++;
						if(resultFrames==30){
							resultFrames=0;
                            
							ispauseActive=true;
							if(isfail)
							{failed.SetActive(true);}
							if(iscomplete)
							{complete.SetActive(true);}

						          }
		      }


	if(ispauseActive)
	{Time.timeScale = 0;
	AudioListener.volume=0;}
	else
	{ AudioListener.volume=1;Time.timeScale = 1;}
		// Escape pauses when the buttons are visible and resumes otherwise.
		if (Input.GetKeyDown (KeyCode.Escape)&&!failed.activeSelf&&!complete.activeSelf) {
			if(butttons.activeSelf)
				ispause(true);
			else
				ispause(false);

		
				}

			
	}
	public void ispause(bool paused)
	{
		if(paused)
		{butttons.SetActive(false);
				btn.SetActive(false);

		pause.SetActive(true);
            ispauseActive = true;
         if (adStage == 1 && interstitialobj != null)
         {
             interstitialobj.showInterstitial();
             adStage = 2;
         }
      }
		else
			{
			butttons.SetActive(true);
				btn.SetActive(true);
		pause.SetActive(false);
			ispauseActive=false;
			}
	}
	public void isfailed()
	{ if(resultFrames==0){

	butttons.SetActive(false);
		btn.SetActive(false);
	resultFrames=1;
		isfail=true;
        if (adStage == 1 && interstitialobj != null)
        {
            interstitialobj.showInterstitial();
            adStage = 2;
        }
      }
		}
	public void isfinish()
	{
		if(resultFrames==0)
		{
		if (Application.loadedLevelName!= "Level10")
		
		
							{		
			// Stores the highest finished level index under "opl", skipping the scene named
			// Level10.
			if (PlayerPrefs.GetInt ("opl") < Application.loadedLevel) {
					PlayerPrefs.SetInt ("opl", Application.loadedLevel);
			}
                            }
			resultFrames = 1;
			iscomplete = true;
			if (adStage == 1 && interstitialobj != null)
			{
				interstitialobj.showInterstitial();
				adStage = 2;
			}
			butttons.SetActive (false);
			btn.SetActive (false);
		}
		}
	public void resetvalue()
	{
		// Clears the static flag and unmutes, so the next scene starts unfrozen and with sound.
		ispauseActive=false;
		AudioListener.volume=1;
		loading.SetActive (true);
	}
}
