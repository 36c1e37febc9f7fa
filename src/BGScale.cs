using UnityEngine;

public class BGScale : MonoBehaviour {

	public RectTransform parentsize;

	// Update is called once per frame
	void Update () {
		// Copies the parent's rect size every frame, so the background follows the parent when the
		// screen size changes.
		gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(parentsize.rect.width,parentsize.rect.height);
	}
}
