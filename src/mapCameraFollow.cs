using UnityEngine;

public class mapCameraFollow : MonoBehaviour {
	public Transform target;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void LateUpdate () {
		// Runs after Update, so it follows the target's position for this frame. The camera keeps
		// its own height.
		transform.position = new Vector3 (target.position.x, transform.position.y, target.position.z);
	}
}
