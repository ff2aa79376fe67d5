using UnityEngine;

public static class PreviewScreenUtil
{
	/// <summary>
	/// The screen rect, in pixels, around the 8 corners of the object's renderer bounds as Camera.main sees them.
	/// </summary>
	public static Rect getObjectBounds(GameObject target){
		Bounds bounds = target.renderer.bounds;
		Vector3 c = bounds.center;
		Vector3 e = bounds.extents;
		
		Vector3 first = Camera.main.WorldToScreenPoint(c - e);
		float xMin = first.x, xMax = first.x, yMin = first.y, yMax = first.y;
		for(int i = 1; i < 8; i++){
			Vector3 corner = new Vector3(c.x + ((i & 1) == 0 ? -e.x : e.x), c.y + ((i & 2) == 0 ? -e.y : e.y), c.z + ((i & 4) == 0 ? -e.z : e.z));
			Vector3 p = Camera.main.WorldToScreenPoint(corner);
			xMin = Mathf.Min(xMin, p.x);
			xMax = Mathf.Max(xMax, p.x);
			yMin = Mathf.Min(yMin, p.y);
			yMax = Mathf.Max(yMax, p.y);
		}
		
		return new Rect(xMin, yMin, xMax - xMin, yMax - yMin);
	}
}
