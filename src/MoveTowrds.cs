/*
 * Each frame moves this object toward target by up to speed units per second and sets walk's
 * controller to anim. Touching a Player-tagged collider makes that body non-kinematic and hides
 * this object and campass.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoveTowrds : MonoBehaviour {

	public Transform target;

	public float speed;

	public RuntimeAnimatorController anim;
	public Animator walk;

	public GameObject campass;


	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
		
			float step = speed * Time.deltaTime;

			transform.position = Vector3.MoveTowards (transform.position, target.position, step); 		

			walk.runtimeAnimatorController = anim;

		}


	private void OnCollisionEnter(Collision col){
		
			
			
			if (col.collider.tag == "Player") {

					print ("ok");

				col.gameObject.GetComponent< Rigidbody>().isKinematic = false;
				gameObject.SetActive (false);
				campass.SetActive (false);

			} 
			
	}

}
