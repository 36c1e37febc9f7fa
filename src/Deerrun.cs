/*
 * Moves this object toward the chosen player character while run is true, turning gradually to
 * face it. The Player entering its trigger sets run and DeerWalk's animCheck, and leaving clears
 * both. DeerWalk's collisions also toggle run. objectDestroy hides three minimap images and
 * deactivates this object.
 */
using UnityEngine;
using UnityEngine.UI;

public class Deerrun : MonoBehaviour
{
	public bool run;
	public RawImage minimapImage1;
	public RawImage minimapImage2;
	public RawImage minimapImage3;
	int count;
	Transform _myTransform;
	public GameObject anim;
	Transform target;
	
	float damping = 6.0f;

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
			// Matching y keeps the movement and the look rotation level; speed is 1 unit per
			// second, half the bear's.
			targetPosition.y = transform.position.y; 
			transform.position = Vector3.MoveTowards (transform.position, targetPosition, Time.deltaTime); 
			
			
			var rotation = Quaternion.LookRotation (targetPosition - _myTransform.position); 
			_myTransform.rotation = Quaternion.Slerp (_myTransform.rotation, rotation, Time.deltaTime / 5f * damping);
			
		}
		
	}
	
	void OnTriggerEnter (Collider sphere)
	{
		if (sphere.gameObject.tag == "Player") {
			DeerWalk sc = anim.GetComponent<DeerWalk> ();
			sc.animCheck = true;
			// Only entry sets run, so a Player already inside when this starts is not chased until
			// DeerWalk's collision exit sets run.
			run = true;
			

			
			
		}
		
	}
	
	void OnTriggerExit (Collider sphere)
	{
		if (sphere.gameObject.tag == "Player") {

			DeerWalk sc = anim.GetComponent<DeerWalk> ();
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
