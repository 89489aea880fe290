/*
 * When hit by an object tagged "Enemy", spawns blood, plays an attack clip and destroys that
 * object. It then spawns a ragdoll that is removed after half a second, and plays run again after
 * one second; the public idleanim and run switch clips directly.
 */
using UnityEngine;
using System.Collections;

public class Cowcontol : MonoBehaviour {
public Animation anim;
	public  GameObject ragdoll;
	public GameObject blood;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}

	
	void OnCollisionEnter(Collision col){
		if(col.collider.tag=="Enemy"){

			Instantiate(blood, transform.position,transform.rotation);

			anim.Play("2LegsClawsAttackL");
				
			Destroy(col.gameObject,0f);
			StartCoroutine("waitrr");}

		if(col.collider.tag=="Enemy")
		{StartCoroutine("wait");}

	}
	public void idleanim(){
		print ("ll");
		anim.Play("idle2Legs");
	}
	public void run(){
		print ("lldd");
		anim.Play("run");
	}


	IEnumerator wait() {
		yield return new WaitForSeconds(1);
		anim.Play("run");
		
	}
	IEnumerator waitrr()
	{
		yield return new WaitForSeconds(0);
		GameObject g=Instantiate(ragdoll,transform.position,transform.rotation)as GameObject;
		Destroy(g.gameObject,.5f);
		
		
		}


	
}
