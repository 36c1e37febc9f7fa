/*
 * Moves this object toward the chosen player character while run is true, turning gradually to
 * face it. While the Player stays in its trigger, run and BearWalk's animCheck are set; both are
 * cleared on exit. BearWalk's collisions also toggle run. objectDestroy hides three minimap images
 * and deactivates this object.
 */
using UnityEngine;
using UnityEngine.UI;

public class Bearrun : MonoBehaviour
{
	public bool run;
	Transform target;
	int count;
	
	float damping = 6.0f;
	Transform _myTransform;
	public GameObject anim;
	public RawImage minimapImage1;
	public RawImage minimapImage2;
	public RawImage minimapImage3;
	void Awake()
	{
		_myTransform = transform;
	}

	// Use this for initialization
	void Start ()
	{
		run = false;
		count = 0;
		// The stored mainplayer index picks the target: 0 for br, 1 for bl, any other value for
		// wh.
		int l = PlayerPrefs.GetInt ("mainplayer");
		GameObject op = GameObject.Find ("manage");
		SelectedPlayer manage = op.GetComponent<SelectedPlayer> ();
		if (l == 0) {
			target = manage.br.transform;
		} else if (l == 1) {
			target = manage.bl.transform;
		} else {
			target = manage.wh.transform;
		}
	}

	// Update is called once per frame
	void Update ()
	{

		if (run) {
			var targetPosition = target.transform.position;
			// Matching y keeps the movement and the look rotation level; speed is 2 units per
			// second.
			targetPosition.y = transform.position.y; 

			transform.position = Vector3.MoveTowards (transform.position, targetPosition, Time.deltaTime * 2f); 
				
			var rotation = Quaternion.LookRotation (targetPosition - _myTransform.position); 

			_myTransform.rotation = Quaternion.Slerp (_myTransform.rotation, rotation, Time.deltaTime / 5f * damping);

		}

	}

	void OnTriggerStay (Collider sphere)
	{
		if (sphere.gameObject.tag == "Player") {
			BearWalk sc = anim.GetComponent<BearWalk> ();
			sc.animCheck = true;
			run = true;
		}

	}

	void OnTriggerExit (Collider sphere)
	{
		if (sphere.gameObject.tag == "Player") {
			
			BearWalk sc = anim.GetComponent<BearWalk> ();
			sc.animCheck = false;
			run = false;
		}
	}

	public void objectDestroy ()
	{
		minimapImage1.enabled = false;
		minimapImage2.enabled = false;
		minimapImage3.enabled = false;
		gameObject.SetActive (false);

	}
}
