/*
 * Gives this animal 500 health, shown on a scrollbar, and plays the run or idle animation
 * according to animCheck, which Rabitrun sets. Each physics step of contact with an attacking
 * player costs 10 health and sends every Cub after it, and contact with a Cub costs 1. At zero
 * health it stops all Cubs, reports a kill with index 4 to Manager and has Rabitrun hide the
 * animal.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RabitWalk : MonoBehaviour {
	public bool animCheck;
	public float animaHealth;
	public Scrollbar healer;
	public GameObject animMain;

	// Use this for initialization
	void Start () {
		healer = healer.GetComponent<Scrollbar> ();
		animCheck = false;
		animaHealth = 500;
		healer.size = animaHealth / 500;
	}
	
	// Update is called once per frame
	void Update () {
		if (animCheck) {
			this.GetComponent<Animation>().Play("rabit_run");	
		} else {
			this.GetComponent<Animation>().Play("rabit_idle");
		}
	}

	/// <summary>
	/// Runs after each hit. Both hits are guarded by health &gt; 0, so health crosses zero at most
	/// once and this death path runs once.
	/// </summary>
	void animalHelthMeter(){
		if (animaHealth <= 0) {
			GameObject[] wolfs = GameObject.FindGameObjectsWithTag ("Cub");
			foreach (GameObject wolf in wolfs) {
				Wolffollow wolfScript = wolf.GetComponent<Wolffollow> ();
				wolfScript.stopChasing ();
			}
			GameObject mg = GameObject.Find("manage");
			Manager manage = mg.GetComponent<Manager> ();
			manage.InstanceDieAnim (4,transform.position,transform.rotation);
			Rabitrun rbrn = animMain.GetComponent<Rabitrun> ();
			rbrn.objectDestroy ();
		}
	}

	void OnCollisionEnter(Collision col){
		if (col.gameObject.tag == "Player") {
			GameObject player = GameObject.Find ("wolf");
			PlayerWalk pcon = player.GetComponent<PlayerWalk>();
			if(pcon.attackPressed)
			{
				GameObject[] wolfs = GameObject.FindGameObjectsWithTag ("Cub");
				foreach (GameObject wolf in wolfs) {
					Wolffollow wolfScript = wolf.GetComponent<Wolffollow> ();
					wolfScript.chaseAnimal (gameObject.transform);
				}
			}
		}
	}
	/// <summary>
	/// Example: with no Cub contact, 50 attacking contact steps take 500 down to 0. At 100 health
	/// or less, the Cubs are no longer told again to chase on each step.
	/// </summary>
	void OnCollisionStay(Collision col){
		if(col.gameObject.tag == "Player") {
			GameObject player = GameObject.Find ("wolf");
			PlayerWalk pcon = player.GetComponent<PlayerWalk>();
			if (pcon.attackPressed) {
				if(animaHealth > 0){
					animaHealth -= 10;
					healer.size = animaHealth / 500;
					animalHelthMeter ();
				} if (animaHealth > 100) {
					GameObject[] wolfs = GameObject.FindGameObjectsWithTag ("Cub");
					foreach (GameObject wolf in wolfs) {
						Wolffollow wolfScript = wolf.GetComponent<Wolffollow> ();
						wolfScript.chaseAnimal (gameObject.transform);
					}
				}
			}
		} if (col.gameObject.tag == "Cub") {
			if (animaHealth > 0) {
				animaHealth -= 1;
				healer.size = animaHealth / 500;
				animalHelthMeter ();
			}
		}
	}
	IEnumerator enemyDie(){
		yield return new WaitForSeconds (3);
	}
}
