using UnityEngine;

public class CollisionTractor : MonoBehaviour {
	public GAMEStates states;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider col)
	{	
		// Same rules as CollisionCar: "Point2" wins the level, "Destroy" loses it.
		if (col.gameObject.tag == "Point2") {
				gameObject.GetComponent<Rigidbody> ().isKinematic = true;
				states.isfinish ();
				
				}
		else if (col.gameObject.tag == "Destroy") {
				
				states.isfailed ();
				print ("true");
				
				}


}
}
