/*
 * Tracks the stag's health and plays its walk, attack or idle clip each frame, based on animCheck
 * and animAttack. Those flags are set by Deerrun on animMain and by the collision callbacks here.
 * Touching the Player stops Deerrun and deals 10 damage per physics step while the wolf's
 * attackPressed is set; touching a Cub deals 1. At zero health, cubs stop chasing, the manager's
 * InstanceDieAnim gets index 0, and Deerrun deactivates its object.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class DeerWalk : MonoBehaviour
{
	public bool animCheck;

	public float animaHealth;
	public Scrollbar healer;
	bool animAttack;
	public GameObject animMain;
	// Use this for initialization
	void Start ()
	{
		healer = healer.GetComponent<Scrollbar> ();
		animCheck = false;
		animAttack = false;
		// Health runs from 1000 down to 0 and the scrollbar size is its fraction, so 500 left
		// shows a half-length bar.
		animaHealth = 1000f;
		
		healer.size = animaHealth / 1000f;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// animCheck is tested first, so walking wins if both flags are ever set.
		if (animCheck) {
			GetComponent<Animation> ().Play ("stag_walk");
			
		} else if (animAttack) {
			GetComponent<Animation> ().Play ("stag_attack");
			
		} else {
			
			GetComponent<Animation> ().Play ("stag_idle");
		}
	}
	
	
	void animalHelthMeter ()
	{
		if (animaHealth <= 0f) {
			GameObject[] Cubs = GameObject.FindGameObjectsWithTag ("Cub");
			
			foreach (GameObject hit in Cubs) {
				hit.GetComponent<Wolffollow> ().stopChasing ();
			}
			GameObject man = GameObject.Find ("manage");
			Manager manager = man.GetComponent<Manager>();
			manager.InstanceDieAnim (0, transform.position, transform.rotation);
			Deerrun rn = animMain.GetComponent<Deerrun> ();
			rn.objectDestroy ();
			
		}
	}
	
	void OnCollisionEnter (Collision col)
	{
		if (col.gameObject.tag == "Player") {
			GameObject obj = GameObject.Find ("wolf");
			PlayerWalk walkScript = obj.GetComponent<PlayerWalk> ();
			if (walkScript.attackPressed) {
				GameObject[] Cubs = GameObject.FindGameObjectsWithTag ("Cub");
				foreach (GameObject hit in Cubs) {
					hit.GetComponent<Wolffollow> ().chaseAnimal (this.gameObject.transform);
				}
			}
			
			
		}
		
	}
	
	void OnCollisionStay (Collision col)
	{
		if (col.gameObject.tag == "Player") {
			
			Deerrun rn = animMain.GetComponent<Deerrun> ();
			rn.run = false;
			animAttack = true;
			animCheck = false;
			GameObject obj = GameObject.Find ("wolf");
			PlayerWalk walkScript = obj.GetComponent<PlayerWalk> ();
			if (walkScript.attackPressed) {
				
				if (animaHealth > 0) {
					// From 1000, 100 attacking physics steps reach 0; the guard above stops any
					// damage after that.
					animaHealth -= 10;
					healer.size = animaHealth / 1000f;
					animalHelthMeter ();
				}
				
				// Cubs are sent after the stag only while more than 100 health remains.
				if (animaHealth > 100f) {
					GameObject[] Cubs = GameObject.FindGameObjectsWithTag ("Cub");
					
					foreach (GameObject hit in Cubs) {
						hit.GetComponent<Wolffollow> ().chaseAnimal (this.gameObject.transform);
					}
				}
				
				
				
			}
			
			
		}
		if (col.gameObject.tag == "Cub") {
			if (animaHealth > 0) {
				animaHealth -= 1;
				healer.size = animaHealth / 1000f;
				animalHelthMeter ();
			}
		}
		
	}
	
	void OnCollisionExit (Collision col)
	{
		if (col.gameObject.tag == "Player") {
			healer = healer.GetComponent<Scrollbar> ();
			animAttack = false;
			// Ending contact switches back to walking and lets Deerrun resume pursuit.
			animCheck = true;
			
			Deerrun rn = animMain.GetComponent<Deerrun> ();
			rn.run = true;
			
			
		}
		
	}
	
	IEnumerator enemyDie ()
	{
		
		yield return new WaitForSeconds (3f);
		
		
	}
	
}
