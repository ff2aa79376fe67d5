/*
 * Turns the target's yaw from horizontal mouse drags. Input is ignored while Core.MENU_VISIBLE is
 * set, and a press only counts when it starts above the GUI_Drawer strip. The drag step is kept in
 * xDelaySpeed, so a fast swipe keeps its step while the pointer slows.
 */
using UnityEngine;

public class MouseOrbitImproved : MonoBehaviour {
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
		
		// Unity's mousePosition.y counts up from the bottom, so a press is accepted only from
		// Screen.height minus GUI_Drawer.getYPos() upward.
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
		if (target && down && difference != 0) {
			// With xSpeed 120 and distance 5, each unit of Mouse X gives 12 degrees. After a
			// 3-unit move (step 36), a following 0.1-unit move gives 1.2, which is below 2, so the
			// step of 36 is kept and applied again.
			if(Mathf.Abs(xDelaySpeed) > 30 && Mathf.Abs(Input.GetAxis("Mouse X") * xSpeed * distance * 0.02f)<2){
				}else{
					xDelaySpeed = Input.GetAxis("Mouse X") * xSpeed * distance * 0.02f;
			}
			x += xDelaySpeed;
			y -= Input.GetAxis("Mouse Y") * ySpeed * 0.02f;
			
			
			// y is clamped to the limits, but only x reaches the target's rotation below.
			if(y < yMinLimit)
				y = yMinLimit;
			if(y > yMaxLimit)
				y = yMaxLimit;
			// Only the yaw follows the drag; the target keeps its own pitch and roll.
			target.localRotation = Quaternion.Euler(target.localRotation.eulerAngles.x, x, target.localRotation.eulerAngles.z);
			

        }
    }
	
	

    /// <summary>
    /// Adds or subtracts 360 at most once before clamping: -400 becomes -40, and Mathf.Clamp then
    /// bounds it to min..max.
    /// </summary>
    public static float ClampAngle(float angle, float min, float max) {
        if (angle < -360F)
            angle += 360F;
        if (angle > 360F)
            angle -= 360F;
        return Mathf.Clamp(angle, min, max);
    }
}
