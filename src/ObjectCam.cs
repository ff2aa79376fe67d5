/*
 * Drives a camera and a pair of rotating objects from mouse drags while the static enabled flag is
 * set. Each frame the camera is placed on a circle of radius distance in its y-z plane, at angle
 * in radians, and aimed at kitchenObject. Horizontal drag spins rotateObject and plateObject about
 * y together, and vertical drag changes angle. resetCamera and resetObject reach the scene
 * instance through INSTANCE, which is assigned in Start, so Start must have run first.
 */
using UnityEngine;

public class ObjectCam : MonoBehaviour 
{
	public GameObject rotateObject, plateObject;
	public Camera camera;
	
	private float startX, startY;
	
	private float startRotationX;
	public float rotationX;
	
	private float startRotationY;
	public float rotationY;
	
	public GameObject kitchenObject;
	
	public bool active;
	
	public float distance;

	public float angle;
	
	public static ObjectCam INSTANCE;
	
	public static bool enabled = false;

	void Start () 
	{
		INSTANCE = this;
	}

	public static void resetCamera(Vector3 position) {
		INSTANCE.reset(position);
	}

	public static void resetObject() {
		INSTANCE.resetObjectRotation();
	}
	
	/// <summary>
	/// distance is measured from the world origin, so the orbit radius follows whatever position is
	/// passed in; angle restarts at -0.9 radians.
	/// </summary>
	void reset(Vector3 position){
		camera.transform.position = position;
		camera.transform.eulerAngles = new Vector3(38.4338f,0,0);
		distance = Vector3.Distance(camera.transform.position, Vector3.zero );
		angle=-0.9f;
		active = false;
	}

	void resetObjectRotation() {
		// Both objects get the same yaw of 31.5, so the drag below keeps them turning in step.
		rotateObject.transform.eulerAngles = new Vector3(270, 31.5f, 0);
		plateObject.transform.eulerAngles = new Vector3(0, 31.5f, 0);
	}
	
	void Update () 
	{
		if(!enabled)
			return;
		
		camera.transform.position = new Vector3 (camera.transform.position.x, (Mathf.Cos(angle)) * distance , (Mathf.Sin(angle)) * distance);
		camera.transform.LookAt(kitchenObject.transform);
		
		// test if the mouse has been pressed down this frame
		if (Input.GetMouseButtonDown (0)) {
			// Only presses above the GUI_Drawer strip start a drag; mousePosition.y counts up from
			// the bottom.
			if(Input.mousePosition.y > Screen.height - GUI_Drawer.getYPos()){
				startX = Input.mousePosition.x;
				startRotationX = rotateObject.transform.eulerAngles.y;
				
				startY = Input.mousePosition.y;
				// angle is stored scaled by 200 so vertical pixel drags map onto it directly. For
				// example, angle -0.5 gives -100; a 60-pixel upward drag makes rotationY -160, and
				// angle becomes -0.8.
				startRotationY = (angle) * 200;
				
				active = true;
			}
		}
			
		if (Input.GetMouseButtonUp (0)) 
			active = false;
	
		if(active){
			// Halves the drag sensitivity when Core.RETINA_DETECT is set.
			if(Core.RETINA_DETECT){
				rotationX = startRotationX + (startX - Input.mousePosition.x)/2;
				rotationY = startRotationY + (startY - Input.mousePosition.y)/2;
			}else{
				rotationX = startRotationX + (startX - Input.mousePosition.x);
				rotationY = startRotationY + (startY - Input.mousePosition.y);
			}
			
			rotateObject.transform.eulerAngles = new Vector3 (rotateObject.transform.eulerAngles.x, 
		                                                      rotationX, 
		                                                      rotateObject.transform.eulerAngles.z);
			
			plateObject.transform.eulerAngles = new Vector3 (plateObject.transform.eulerAngles.x, 
		                                                      rotationX, 
		                                                      plateObject.transform.eulerAngles.z);
			
			
			angle = rotationY/200;
			
			// Keeps angle between -1.145 and 0 radians; at 0 the camera sits at height distance
			// with z equal to 0.
			if(angle >0)
				angle = 0;
			
			if(angle <-1.145f)
				angle = -1.145f;
		}
	}
}
