/*
 * Moves this object forward at 2 units per second while a Player collider is inside its trigger,
 * and copies that state into RabitWalk.animCheck for the run animation. objectDestroy hides three
 * minimap icons and deactivates the object.
 */
using UnityEngine;
using UnityEngine.UI;

public class Rabitrun : MonoBehaviour {
	public bool run;
	private int count;
	public GameObject anim;
	public RawImage minimapImage1;
	public RawImage minimapImage2;
	public RawImage minimapImage3;

	// Use this for initialization
	void Start () {
		run = false;
		count = 0;
	}
	
	// Update is called once per frame
	void Update () {
		if (run) {
			transform.Translate (Vector3.forward*Time.deltaTime*2);
		}
	}
		

	void OnTriggerEnter(Collider sphere) {
		if (sphere.gameObject.tag == "Player") {
			RabitWalk rbcon = anim.GetComponent<RabitWalk> ();
			rbcon.animCheck = true;
			run = true;
		}
	}
	void OnTriggerExit(Collider sphere) {
		if (sphere.gameObject.tag == "Player") {
			RabitWalk rbcon = anim.GetComponent<RabitWalk> ();
			rbcon.animCheck = false;
			run = false;
		}
	}
	/// <summary>
	/// Called by RabitWalk once health runs out.
	/// </summary>
	public void objectDestroy(){
		minimapImage1.enabled = false;
		minimapImage2.enabled = false;
		minimapImage3.enabled = false;
		gameObject.SetActive (false);
	}
}
