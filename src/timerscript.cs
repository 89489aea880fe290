/*
 * Counts time down while not paused, showing minutes:seconds:hundredths. Once time reaches zero,
 * it calls isfailed on the sibling GAMEStates every unpaused frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class timerscript : MonoBehaviour {

	public Text timetext;

	public float time;


	void Start(){

	}
	void Update(){

		if (!GAMEStates.ispauseActive) {
		
			time -=Time.deltaTime;
			int minutes = (int)time / 60;
			int seconds = (int)time % 60;
			int fraction = (int)(time * 100) % 100;
			
			if (time > 0) {
				timetext.text = string.Format ("{0:00}:{1:00}:{2:00}", minutes, seconds, fraction);
			} else {
				
				gameObject.GetComponent<GAMEStates>().isfailed();
				
				
			}
		}


	}

}
