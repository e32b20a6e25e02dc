/*
 * Each frame sizes this element to realwidth by realheight times the smaller of parent width/1032
 * and height/600; a 2064 by 900 parent gives 1.5.
 */
using UnityEngine;

public class BTScale : MonoBehaviour {
			public RectTransform parentsize;
			public float realwidth, realheight;
	
	// Update is called once per frame
	void Update () {
		float resultwidth = parentsize.rect.width /1032f;
		float resultheight = parentsize.rect.height / 600f;
		float usingresult = 0;
		if(resultwidth <resultheight)
		{
			usingresult = resultwidth;
		}
		else
		{
			usingresult = resultheight;
		}
			gameObject.GetComponent<RectTransform> ().sizeDelta = new Vector2 (realwidth * usingresult, realheight * usingresult);
	}
}
