/*
 * Each frame sizes this RectTransform to realwidth and realheight scaled by the smaller of parent
 * width/1032 and height/600; a 2064x900 parent gives 1.5.
 */
using UnityEngine;

public class BTScale : MonoBehaviour {
	public RectTransform parentsize;
	public float realwidth, realheight;

	// Update is called once per frame
	void Update () {
		float widthScale = parentsize.rect.width/1032f;
		float heightScale = parentsize.rect.height/600f;
		float scale = 0;
		if(widthScale < heightScale)
		{
			scale = widthScale;
		}
		else
		{
			scale = heightScale;
		}
		gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(realwidth*scale,realheight*scale); 
	}
}
