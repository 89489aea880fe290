/*
 * Keeps the first instance alive across scene loads; later copies destroy their own object in
 * Awake.
 */
using UnityEngine;

public class Forever : MonoBehaviour {
	 public static Forever instance;

	// Use this for initialization
	void Awake () {
		if (instance) { 
			Destroy (gameObject);
				} else {
				instance = this;
				DontDestroyOnLoad (transform.gameObject);
				}
	
				}
	
	void Start () {
	
	}
	void Update () {
	}
}
