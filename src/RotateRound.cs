using UnityEngine;

public class RotateRound : MonoBehaviour {

	public Transform baseobject;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		transform.RotateAround (baseobject.position, Vector3.up, 1);
	
	}
}
