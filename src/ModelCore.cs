/*
 * Switches the donut between the full and tire meshes and changes its zigzag frosting texture,
 * either at once or with the same slide ColorScreen uses, here moving rootModel: slide out, swap
 * in the iTween callback, then slide back in from the right. One available flag keeps model and
 * frosting changes from overlapping, and Core block flags lock the matching menu. Swapping the
 * model rewrites Core.ACTIVE_MODEL_TYPE and then re-applies the glaze for that shape through
 * ColorScreen. reset shrinks the model to nothing and restores the default pieces only when the
 * shrink has ended.
 */
using UnityEngine;
using System.Collections;

public class ModelCore : MonoBehaviour 
{
	public GameObject rootModel;
	public GameObject donutModel;
	public Mesh tireMesh;
	public Mesh fullMesh;
	
	public static ModelCore INSTANCE;
	
	/// <summary>
	/// Resting position of rootModel, taken by slideOut and returned to by slideIn.
	/// </summary>
	private Vector3 rootPosition;
	// Model and frosting changes share one slide, so they cannot overlap.
	private bool available = true;
	// Whether the running model change also clears the decorations.
	private bool clearDecals;
	
	void Start () 
	{
		INSTANCE = this;
	}
	
	//model
	
	public static void showModel(string type){
		// The plain call never clears the decorations.
		showModel(type, false);
	}
	
	public static void showModel(string type, bool clear){
		INSTANCE.changeModel(type, clear);
		// The change is marked even when changeModel refuses it because a slide is running.
		Core.CHANGED = true;
	}
	
	public static void showModelFast(string type){
		// This path has no slide, no lock, no decoration clearing and no change mark.
		INSTANCE.swapModel(type);
	}
	
	void changeModel(string type, bool clear){
		if(!available)
			return;
		
		available = false;
		Core.blockModelMenu = true;
		// Kept in a field because the completion callback receives only one parameter, and that
		// parameter is the type.
		clearDecals = clear;
		
		slideOut("changeModelStepTwo", type);
	}
	
	public void changeModelStepTwo(string type){
		swapModel(type);
		// The decorations are cleared while the model is off screen, between the slide out and the
		// slide in.
		if(clearDecals)
			ColorPixer.resetTexture();
		
		slideIn("changeModelComplete");
	}
	
	public void changeModelComplete(){
		available = true;
		Core.blockModelMenu = false;
	}
	
	/// <summary>
	/// The mesh, the collider the brush hits, and the glaze drawn for that shape.
	/// </summary>
	void swapModel(string type){
		Core.ACTIVE_MODEL_TYPE = type;
		
		// Any type other than Core.FULL_TYPE gets the tire mesh.
		Mesh mesh = type == Core.FULL_TYPE ? fullMesh : tireMesh;
		donutModel.GetComponent<MeshFilter>().mesh = mesh;
		// The collider gets the same mesh so that hits land on the new shape; an object without a
		// MeshCollider only changes what it shows.
		MeshCollider collider = donutModel.GetComponent<MeshCollider>();
		if(collider != null)
			collider.sharedMesh = mesh;
		
		// The glaze file name includes Core.ACTIVE_MODEL_TYPE, so the type must be set first. This
		// also sets ColorScreen.selectedTexture to Core.GLAZE_COLOR.
		ColorScreen.changeTextureFast(Core.GLAZE_COLOR);
	}
	
	//frosting
	
	public static void showZigZag(int id){
		INSTANCE.changeZigZag(id);
		Core.CHANGED = true;
	}
	
	public static void showFastZigZag(int id){
		INSTANCE.swapZigZag(id);
	}
	
	void changeZigZag(int id){
		if(!available)
			return;
		
		available = false;
		Core.blockZigzagMenu = true;
		
		slideOut("changeZigZagStepTwo", id);
	}
	
	public void changeZigZagStepTwo(int id){
		swapZigZag(id);
		slideIn("changeZigZagComplete");
	}
	
	public void changeZigZagComplete(){
		available = true;
		Core.blockZigzagMenu = false;
	}
	
	void swapZigZag(int id){
		Core.ZIG_ZAG_COLOR = id;
		// The frosting texture is chosen by both id and the current model type, so the type must
		// already be final when this runs.
		donutModel.renderer.material.SetTexture("_ZigzagTex", PlateLibrary.getZigzagTexture(id, Core.ACTIVE_MODEL_TYPE));
	}
	
	//slide, as Plate_Core does
	
	void slideOut(string stepTwo, object param){
		rootPosition = new Vector3(rootModel.transform.position.x, rootModel.transform.position.y, rootModel.transform.position.z);
		
		Hashtable animationPos = iTween.Hash ();
		animationPos.Add ("x", rootPosition.x - Core.changeTargetX);
		animationPos.Add ("y", rootPosition.y);
		animationPos.Add ("z", rootPosition.z);
		animationPos.Add ("time", Core.CHANGE_SPEED);
		animationPos.Add ("delay", Core.CHANGE_DELAY);
		animationPos.Add ("oncomplete", stepTwo);
		animationPos.Add ("oncompletetarget", gameObject);
		animationPos.Add ("oncompleteparams", param);
		animationPos.Add ("EaseType", "easeInQuad");
		
		iTween.MoveTo (rootModel.gameObject, animationPos);
	}
	
	void slideIn(string oncomplete){
		rootModel.transform.position = new Vector3(rootPosition.x + Core.changeTargetX, rootPosition.y, rootPosition.z);
		
		Hashtable animationPos = iTween.Hash ();
		animationPos.Add ("x", rootPosition.x);
		animationPos.Add ("y", rootPosition.y);
		animationPos.Add ("z", rootPosition.z);
		animationPos.Add ("time", Core.CHANGE_SPEED);
		animationPos.Add ("delay", Core.CHANGE_DELAY);
		animationPos.Add ("oncomplete", oncomplete);
		animationPos.Add ("oncompletetarget", gameObject);
		animationPos.Add ("EaseType", "easeInQuad");
		
		iTween.MoveTo (rootModel.gameObject, animationPos);
	}
	
	//leaving edit mode or the gallery
	
	public static void reset(){
		INSTANCE.hideModel();
	}
	
	/// <summary>
	/// Shrinks the model (donutModel's parent, which ColorScreen.show grows again), then takes the toppings off
	/// and puts back the tire, frosting 0 and the spinned plate in colour 0 (texture 1) that
	/// GUI_StartScreen.showMakeComplete sets in Core without showing them.
	/// </summary>
	void hideModel(){
		Hashtable animationPos = iTween.Hash ();
		animationPos.Add ("x", 0);
		animationPos.Add ("y", 0);
		animationPos.Add ("z", 0);
		animationPos.Add ("time", Core.CHANGE_SPEED);
		animationPos.Add ("delay", Core.CHANGE_DELAY);
		animationPos.Add ("oncomplete", "hideModelComplete");
		animationPos.Add ("oncompletetarget", gameObject);
		animationPos.Add ("EaseType", "easeInQuad");
		
		// The scale goes to zero on all three axes of donutModel's parent, not of donutModel
		// itself.
		iTween.ScaleTo (donutModel.transform.parent.gameObject, animationPos);
	}
	
	public void hideModelComplete(){
		Core.ACTIVE_MODEL3D_1 = 0;
		Core.ACTIVE_MODEL3D_2 = 0;
		Models3D.show_model(0, 0);
		
		// swapModel runs before swapZigZag so that frosting 0 is loaded for the tire shape.
		swapModel(Core.TIRE_TYPE);
		swapZigZag(0);
		Plate_Core.changeFastPlateModel(Core.PLATE_SPINNED_TYPE);
		Plate_Core.changeFastPlateColor(1);
	}
}
