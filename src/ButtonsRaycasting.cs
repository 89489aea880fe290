/*
 * Button handlers: pause and resume pass a flag to the same object's GAMEStates, while restart,
 * menu and next reset its values before loading a scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonsRaycasting : MonoBehaviour {
	private Ray ray;
	private RaycastHit hit;

void Update ()
	{
	}						

	public void Pause()
	{
		GetComponent<GAMEStates>().ispause(true);
	}

	public void Resume()
	{
		GetComponent<GAMEStates>().ispause(false);
	}

	 public void Restart ()
	{
		GetComponent<GAMEStates> ().resetvalue ();
		Application.LoadLevel(Application.loadedLevelName);
	}

	 public void Menuscene ()
	{
		GetComponent<GAMEStates> ().resetvalue ();
		Application.LoadLevel("ManuScene");
	}

	public void Next ()
	{
		GetComponent<GAMEStates> ().resetvalue ();
		// Build index plus one, so scene 2 leads to scene 3.
		Application.LoadLevel(Application.loadedLevel + 1 );
	}
}
