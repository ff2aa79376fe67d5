/*
 * Orbits this transform around the target at a fixed distance, driven by mouse drags, with the
 * same press, release and swipe-step rules as MouseOrbitImproved. Horizontal drag changes the yaw
 * x and vertical drag changes the pitch y, which is clamped to yMinLimit..yMaxLimit. While
 * dragging, both angles are turned into a new rotation and position every frame.
 */
using UnityEngine;

public class MouseOrbitImproved2 : MonoBehaviour {
    public Transform target;
    public float distance = 5.0f;
    public float xSpeed = 120.0f;
    public float ySpeed = 120.0f;
    public float yMinLimit = 20f;
    public float yMaxLimit = 95f;
    public float distanceMin = .15f;
    public float distanceMax = 15f;
    float swipeSpeed = 1f;
    float x = 0.0f;
    float y = 0.0f;
    
    public GameObject background;
	
	
	bool down = false;
	float xPress;
	
	float xDelaySpeed = 0;
	
	Vector2 mouseStartPosition;
	bool mouseDown = false;
	float speedX2;
	float difference;
	
    // Use this for initialization
    void Start () {
        var angles = transform.eulerAngles;
        x = angles.y;
        y = angles.x;

		// Make the rigid body not change rotation
       	if (rigidbody)
			rigidbody.freezeRotation = true;
    }
	
	void OnGUI(){
	}

    void Update() {
		if(Core.MENU_VISIBLE){
			down = false;
			return;
		}
		
		if(Input.GetMouseButtonDown(0) && !down){
			if(Input.mousePosition.y < Screen.height - GUI_Drawer.getYPos())
				return;
			else{
				down = true;
				xPress = Input.GetAxis("Mouse X");
				xDelaySpeed = 0;
			}
		}
		
		if(Input.GetMouseButtonUp(0)){
			down = false;
			xDelaySpeed /= 3;
		}
		
		//stop backward actions
		difference = Mathf.Abs(Input.GetAxis("Mouse X") - xPress);
		// Besides requiring some movement, this skips any frame where Mouse X differs by 30 or
		// more from the value read at press time.
		if (target && down && difference != 0 && difference<30) {
				if(Mathf.Abs(xDelaySpeed) >30 && Mathf.Abs(Input.GetAxis("Mouse X") * xSpeed * distance * 0.02f)<2){
				}else{
					xDelaySpeed = Input.GetAxis("Mouse X") * xSpeed * distance * 0.02f;
				}
				x += xDelaySpeed;
			y -= Input.GetAxis("Mouse Y") * ySpeed * 0.02f;
			
			
			if(y < yMinLimit)
				y = yMinLimit;
			if(y > yMaxLimit)
				y = yMaxLimit;
			// Rotating the offset (0, 0, -distance) by the orbit angles places this transform
			// distance units from target.position, facing it. With x = 0 and y = 20, it sits
			// behind and above the target.
			var rotation = Quaternion.Euler(y, x, 0);
			
			var position = new Vector3(0, 0, -distance);
			var cameraPosition = rotation * position + target.position;
			
            transform.rotation = rotation;
            transform.position = cameraPosition;
			

        }
    }
	
	

    /// <summary>
    /// Adds or subtracts 360 at most once, so 400 becomes 40 before the min..max clamp.
    /// </summary>
    public static float ClampAngle(float angle, float min, float max) {
        if (angle < -360F)
            angle += 360F;
        if (angle > 360F)
            angle -= 360F;
        return Mathf.Clamp(angle, min, max);
    }
}
