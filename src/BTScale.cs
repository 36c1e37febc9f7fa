using UnityEngine;

public class BTScale : MonoBehaviour {
	public RectTransform parentsize;
	public float realwidth, realheight;

	// Update is called once per frame
	void Update () {
		// Scales against a 1032 by 600 reference and keeps the smaller ratio to hold the aspect. A
		// 2064 by 900 parent gives 2.0 and 1.5, so the scale is 1.5.
		float nwidth1 = parentsize.rect.width/1032f;
		float nheight1 = parentsize.rect.height/600f;
		float nscale = 0;
		if(nwidth1 < nheight1)
		{
			nscale = nwidth1;
		}
		else
		{
			nscale = nheight1;
		}
		gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(realwidth*nscale,realheight*nscale); 
	}
}
