using UnityEngine;
using System.Collections;

/// <summary>
/// Moves the camera between the start screen's view and the model's view, where ObjectCam takes over.
/// </summary>
public class CameraMove : MonoBehaviour 
{
	public Camera camera;
	public Vector3 modelPosition;
	
	public static CameraMove INSTANCE;
	
	// the start screen's view, as the scene placed the camera
	private Vector3 menuPosition;
	private Vector3 menuRotation;
	
	// called back on target when the camera reaches the model
	private string oncomplete;
	private GameObject target;
	
	void Start () 
	{
		INSTANCE = this;
		
		menuPosition = camera.transform.position;
		menuRotation = camera.transform.eulerAngles;
	}
	
	public static void showModel(string oncomplete, GameObject target){
		INSTANCE.moveToModel(oncomplete, target);
	}
	
	public static void showModelGallery(){
		INSTANCE.moveToModel(string.Empty, null);
	}
	
	public static void showMenu(){
		INSTANCE.moveToMenu();
	}
	
	void moveToModel(string oncomplete, GameObject target){
		this.oncomplete = oncomplete;
		this.target = target;
		
		Hashtable animationPos = iTween.Hash ();
		animationPos.Add ("x", modelPosition.x);
		animationPos.Add ("y", modelPosition.y);
		animationPos.Add ("z", modelPosition.z);
		animationPos.Add ("time", Core.CHANGE_SPEED * 2);
		animationPos.Add ("delay", Core.CHANGE_DELAY);
		animationPos.Add ("oncomplete", "moveToModelComplete");
		animationPos.Add ("oncompletetarget", gameObject);
		animationPos.Add ("EaseType", "easeInOutCubic");
		
		iTween.MoveTo (camera.gameObject, animationPos);
	}
	
	public void moveToModelComplete(){
		ObjectCam.resetCamera(modelPosition);
		ObjectCam.enabled = true;
		
		if(target != null)
			target.SendMessage(oncomplete);
	}
	
	void moveToMenu(){
		// ObjectCam would keep placing the camera over the model.
		ObjectCam.enabled = false;
		camera.transform.eulerAngles = menuRotation;
		
		Hashtable animationPos = iTween.Hash ();
		animationPos.Add ("x", menuPosition.x);
		animationPos.Add ("y", menuPosition.y);
		animationPos.Add ("z", menuPosition.z);
		animationPos.Add ("time", Core.CHANGE_SPEED * 2);
		animationPos.Add ("delay", Core.CHANGE_DELAY);
		animationPos.Add ("EaseType", "easeInOutCubic");
		
		iTween.MoveTo (camera.gameObject, animationPos);
	}
}
