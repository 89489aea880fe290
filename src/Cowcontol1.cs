/*
 * Reacts to an "Enemy" collision like Cowcontol with other timings: it plays ramAttack, spawns a
 * ragdoll after half a second that is removed two seconds later, and plays run after one second;
 * the other object is kept.
 */
using UnityEngine;
using System.Collections;

public class Cowcontol1 : MonoBehaviour {
	public Animation anim;
	public  GameObject ragdoll;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnCollisionEnter(Collision col){
		if(col.collider.tag=="Enemy"){
			
			anim.Play("ramAttack");
			
			StartCoroutine("waitrr");}
		
		if(col.collider.tag=="Enemy")
		{StartCoroutine("wait");}
		
	}
	public void idleanim(){
		print ("ll");
		anim.Play("idle3");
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
		yield return new WaitForSeconds(.5f);
		GameObject g=Instantiate(ragdoll,transform.position,transform.rotation)as GameObject;
		Destroy(g.gameObject,2f);
		
		
	}
	
	
	
}
