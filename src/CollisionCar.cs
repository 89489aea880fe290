/*
 * Drives a scripted car through trigger volumes by tag: "Col" hides that trigger, shows the second
 * point and the CamPass child, starts three civilians moving and makes the car kinematic; "Point2"
 * finishes and "Destroy" fails the level through the shared GAMEStates.
 */
using UnityEngine;

public class CollisionCar : MonoBehaviour {

	public GameObject civilian;
	public GameObject point2;
	public GameObject civilaiv2;
	public GameObject civilian3;
	public GAMEStates states;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Col") {
				col.gameObject.SetActive (false);
				print ("tiii");
				point2.SetActive (true);
				transform.FindChild ("CamPass").gameObject.SetActive (true);
				civilian.GetComponent<MoveTowrds> ().enabled = true;
				civilian3.GetComponent<MoveTowrds> ().enabled = true;
				civilaiv2.GetComponent<MoveTowrds> ().enabled = true;
				// A kinematic body is no longer moved by physics forces, so the car halts here.
				gameObject.GetComponent<Rigidbody> ().isKinematic = true;
						}
		else if (col.gameObject.tag == "Point2") {
				col.gameObject.SetActive (false);
				gameObject.GetComponent<Rigidbody> ().isKinematic = true;
				states.isfinish ();
				print ("true");

				}
		
else if (col.gameObject.tag == "Destroy") {

				states.isfailed ();
				print ("true");
		
				}



		}
}
