/*
 * Scales the object so its screen bounds width matches XMaxSize percent of the screen width, at
 * Awake and, unless calulateStartOnly is set, on every fixed step.
 */
using UnityEngine;

public class XScaleModifayer : MonoBehaviour {

	// устанавливается ршмер на коорый будет скоейлдить
	public bool scaleDownOnly;
	public bool calulateStartOnly;
	public float XMaxSize = 10;

	void Awake()
	{
		Calculate();
	}


	void FixedUpdate()
	{
		if (!calulateStartOnly)
		{
			Calculate();
		}
	}

	public void Calculate()
	{
		Rect bounds = PreviewScreenUtil.getObjectBounds(gameObject);
		
		float screenW = Screen.width/100f*XMaxSize; 
		
		if (bounds.width < screenW && scaleDownOnly)
			return;
		
		// Example: a 1000 px screen with XMaxSize 10 gives 100 px, so bounds 200 px wide halve the
		// scale.
		float adaptedXScale = screenW / bounds.width;
		
		transform.localScale = transform.localScale * adaptedXScale;
		
		
	}
}
