using UnityEngine;

public class Forever : MonoBehaviour {
	 public static Forever newf;

	// Use this for initialization
	void Awake () {
		// Keeps one instance across scene loads; later copies destroy themselves.
		if (newf) { 
			Destroy (gameObject);
				} else {
				newf = this;
				DontDestroyOnLoad (transform.gameObject);
				}
	
				}
	
	void Start () {
	
	}
	void Update () {
	}
}
