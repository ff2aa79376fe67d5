using UnityEngine;

//Use this static class to add a helper method to GameObject and Transform types.
public static class ScreenPlacementExtension  
{
	/// <summary>
	/// Overloads without a camera use Camera.main, which is null when no camera is tagged
	/// MainCamera; placement then fails with a null reference.
	/// </summary>
	public static void ScreenPlacement(this GameObject target, ScreenPosition position) 
	{
		DoScreenPlacement(target.transform, position, Vector2.zero, Camera.main);
	}
	public static void ScreenPlacement(this GameObject target, ScreenPosition position, Camera renderingCamera) 
	{
		DoScreenPlacement(target.transform, position, Vector2.zero, renderingCamera);
	}
	public static void ScreenPlacement(this GameObject target, ScreenPosition position, Vector2 pixelsFromEdge) 
	{
		DoScreenPlacement(target.transform, position, pixelsFromEdge, Camera.main);
	}
	public static void ScreenPlacement(this GameObject target, ScreenPosition position, Vector2 pixelsFromEdge, Camera renderingCamera) 
	{
		DoScreenPlacement(target.transform, position, pixelsFromEdge, renderingCamera);
	}
	
	public static void ScreenPlacement(this Transform target, ScreenPosition position) 
	{
		DoScreenPlacement(target.transform, position, Vector2.zero, Camera.main);
	}
	public static void ScreenPlacement(this Transform target, ScreenPosition position, Camera renderingCamera) 
	{
		DoScreenPlacement(target.transform, position, Vector2.zero, renderingCamera);
	}
	public static void ScreenPlacement(this Transform target, ScreenPosition position, Vector2 pixelsFromEdge) 
	{
		DoScreenPlacement(target.transform, position, pixelsFromEdge, Camera.main);
	}
	public static void ScreenPlacement(this Transform target, ScreenPosition position, Vector2 pixelsFromEdge, Camera renderingCamera) 
	{
		DoScreenPlacement(target.transform, position, pixelsFromEdge, renderingCamera);
	}

	/// <summary>
	/// pixelsFromEdge moves inward from an edge. In the middle column x is added, so positive x
	/// moves right; in the middle row y is subtracted, so positive y moves down.
	/// </summary>
	private static void DoScreenPlacement(this Transform target, ScreenPosition position, Vector2 pixelsFromEdge, Camera renderingCamera) 
	{
		// If position matches none of the nine cases, the object is moved to the world origin.
		Vector3 translatedPosition = Vector3.zero;
		
		//The following algorithm converts the requested ScreenPosition into world coordinates.
		//This algorithm takes advantage of the Camera's built-in ScreenToWorldPoint method which converts screen coordinates into a world position.
		
		//Calculate the distance of the object to place from the camera, so the Z-axis pixelle value can be mapped correctly.
		
		float distanceCameraToObject = -renderingCamera.transform.position.z + target.position.z;
		
		
		//Determine where to place the GameObject and save the result in translatedPosition
		
		switch (position) 
		{
			// The depth passed on assumes the camera looks along +z. For example, camera z -10 and
			// object z 0 give depth 10.
			case ScreenPosition.UpperLeft:
			{			
				// Unity screen y grows upward, so the top edge is Screen.height minus the offset.
				translatedPosition = renderingCamera.ScreenToWorldPoint(new Vector3(pixelsFromEdge.x, Screen.height - pixelsFromEdge.y, distanceCameraToObject));
				break;
			}
			case ScreenPosition.UpperMiddle:
			{
				// Screen.width/2 is integer division. A width of 1281 gives 640.
				translatedPosition = renderingCamera.ScreenToWorldPoint(new Vector3(Screen.width/2 + pixelsFromEdge.x, Screen.height - pixelsFromEdge.y, distanceCameraToObject));
				break;
			}
			case ScreenPosition.UpperRight:
			{
				translatedPosition = renderingCamera.ScreenToWorldPoint(new Vector3(Screen.width - pixelsFromEdge.x, Screen.height - pixelsFromEdge.y, distanceCameraToObject));
				break;
			}
			case ScreenPosition.Left:
			{
				translatedPosition = renderingCamera.ScreenToWorldPoint(new Vector3(pixelsFromEdge.x, Screen.height/2 - pixelsFromEdge.y, distanceCameraToObject));
				break;
			}
			case ScreenPosition.Middle:
			{
				translatedPosition = renderingCamera.ScreenToWorldPoint(new Vector3(Screen.width/2 + pixelsFromEdge.x, Screen.height/2 - pixelsFromEdge.y, distanceCameraToObject));
				break;
			}
			case ScreenPosition.Right:
			{
				translatedPosition = renderingCamera.ScreenToWorldPoint(new Vector3(Screen.width - pixelsFromEdge.x, Screen.height/2 - pixelsFromEdge.y, distanceCameraToObject));
				break;
			}
			case ScreenPosition.LowerLeft: 
			{
				// On the lower row the y offset is measured up from the bottom edge.
				translatedPosition = renderingCamera.ScreenToWorldPoint(new Vector3(pixelsFromEdge.x,pixelsFromEdge.y, distanceCameraToObject));
				break;
			}
			case ScreenPosition.LowerMiddle: 
			{
				translatedPosition = renderingCamera.ScreenToWorldPoint(new Vector3(Screen.width/2 + pixelsFromEdge.x,pixelsFromEdge.y, distanceCameraToObject));
				break;
			}
			case ScreenPosition.LowerRight:
			{
				translatedPosition = renderingCamera.ScreenToWorldPoint(new Vector3(Screen.width - pixelsFromEdge.x,pixelsFromEdge.y, distanceCameraToObject));
				break;
			}	
		}
		
		//Set the object's position to the newly calculated position.
		target.transform.position = translatedPosition;		
	}
}
