/*
 * Changes the donut's glaze and cake textures, either at once or behind a slide: slideOut moves
 * donutObject left by Core.changeTargetX, the iTween completion callback swaps the texture, and
 * slideIn places the donut to the right of where it started and moves it back. One available flag
 * refuses a second animated change until the first one ends, and Core block flags lock the
 * matching menu for that time. Every static entry point goes through INSTANCE, which is null until
 * Start has run. show grows the donut object to full scale and opens GUI_ColorScreen only once
 * that growth finishes.
 */
using UnityEngine;
using System.Collections;

public class ColorScreen : MonoBehaviour 
{
	public GameObject donutObject;
	public GameObject donutModel;
	
	/// <summary>
	/// The glaze colour on the model.
	/// </summary>
	public static int selectedTexture;
	
	public static ColorScreen INSTANCE;
	
	/// <summary>
	/// Resting position taken by slideOut and reused by slideIn as the place to return to, so a
	/// slideIn is only correct after the slideOut of the same change.
	/// </summary>
	private Vector3 donutPosition;
	// Glaze and cake changes share one slide, so they cannot overlap.
	private bool available = true;
	
	void Start () 
	{
		INSTANCE = this;
	}
	
	public static void show(){
		INSTANCE.showModel();
	}
	
	void showModel(){
		Hashtable animationPos = iTween.Hash ();
		animationPos.Add ("x", 1);
		animationPos.Add ("y", 1);
		animationPos.Add ("z", 1);
		animationPos.Add ("time", Core.CHANGE_SPEED);
		animationPos.Add ("delay", Core.CHANGE_DELAY);
		animationPos.Add ("oncomplete", "showModelComplete");
		// iTween sends the callback by name to this screen's object, not to the tweened donut, so
		// the string must match showModelComplete exactly.
		animationPos.Add ("oncompletetarget", gameObject);
		animationPos.Add ("EaseType", "easeOutQuad");
		
		iTween.ScaleTo (donutObject.gameObject, animationPos);
	}
	
	public void showModelComplete(){
		GUI_ColorScreen.show();
	}
	
	public static void goToStartMenu(){
		GUI_StartScreen.backToStartMenu();
	}
	
	public static void resetDecalTexture(){
		INSTANCE.donutModel.renderer.material.SetTexture("_DecalTex", Library.CLEAR_TEXTURE);
	}
	
	//glaze
	
	public static void selectTexture(int id){
		// The change is marked even when changeTexture refuses it because another slide is still
		// running.
		INSTANCE.changeTexture(id);
		Core.CHANGED = true;
	}
	
	/// <summary>
	/// This path has no slide, no lock and no change mark; ModelCore.swapModel uses it to re-apply
	/// the glaze that fits a new shape.
	/// </summary>
	public static void changeTextureFast(int id){
		INSTANCE.changeGlaze(id);
	}
	
	void changeTexture(int id){
		if(!available)
			return;
		
		available = false;
		Core.blockGlazeMenu = true;
		
		// The id rides along as oncompleteparams and comes back as the argument of
		// changeTextureStepTwo.
		slideOut("changeTextureStepTwo", id);
	}
	
	public void changeTextureStepTwo(int id){
		changeGlaze(id);
		slideIn("changeTextureComplete");
	}
	
	/// <summary>
	/// The glaze picture depends on the model type as well as the colour.
	/// </summary>
	void changeGlaze(int id){
		selectedTexture = id;
		// For model type T and id 3 this loads "Textures/Glaze/T-glaze-3"; a result that is not a
		// Texture2D becomes null through the as cast.
		donutModel.renderer.material.mainTexture = Core.Load("Textures/Glaze/" + Core.ACTIVE_MODEL_TYPE + "-glaze-" + id) as Texture2D;
	}
	
	//cake
	
	public static void selectCakeTexture(int id){
		INSTANCE.changeCakeTexture(id);
		Core.CHANGED = true;
	}
	
	public static void selectCakeTextureFast(int id){
		INSTANCE.changeCake(id);
	}
	
	void changeCakeTexture(int id){
		if(!available)
			return;
		
		available = false;
		// The cake menu (GUI_Cake_Color) waits on the plate colour lock.
		Core.blockPlateColorMenu = true;
		
		slideOut("changeCakeTextureStepTwo", id);
	}
	
	public void changeCakeTextureStepTwo(int id){
		changeCake(id);
		slideIn("changeCakeTextureComplete");
	}
	
	void changeCake(int id){
		// The cake path depends only on the id, so unlike the glaze it does not need reloading
		// when the model type changes.
		donutModel.renderer.material.SetTexture("_CakeTex", Core.Load("Textures/Cake/cake-" + id) as Texture2D);
	}
	
	/// <summary>
	/// Each completion callback releases the shared flag together with its own menu lock, so it
	/// must be paired with the change that set that lock.
	/// </summary>
	public void changeTextureComplete(){
		available = true;
		Core.blockGlazeMenu = false;
	}
	
	public void changeCakeTextureComplete(){
		available = true;
		Core.blockPlateColorMenu = false;
	}
	
	//slide, as Plate_Core does with the root
	
	void slideOut(string stepTwo, int id){
		donutPosition = new Vector3(donutObject.transform.position.x, donutObject.transform.position.y, donutObject.transform.position.z);
		
		Hashtable animationPos = iTween.Hash ();
		// Only x moves. With x at 0 and changeTargetX at 10, the donut slides out to -10, slideIn
		// places it at 10, and it then slides back to 0.
		animationPos.Add ("x", donutPosition.x - Core.changeTargetX);
		animationPos.Add ("y", donutPosition.y);
		animationPos.Add ("z", donutPosition.z);
		animationPos.Add ("time", Core.CHANGE_SPEED);
		animationPos.Add ("delay", Core.CHANGE_DELAY);
		animationPos.Add ("oncomplete", stepTwo);
		animationPos.Add ("oncompletetarget", gameObject);
		animationPos.Add ("oncompleteparams", id);
		animationPos.Add ("EaseType", "easeInQuad");
		
		iTween.MoveTo (donutObject.gameObject, animationPos);
	}
	
	void slideIn(string oncomplete){
		// The new look enters from the right.
		donutObject.transform.position = new Vector3(donutPosition.x + Core.changeTargetX, donutPosition.y, donutPosition.z);
		
		Hashtable animationPos = iTween.Hash ();
		animationPos.Add ("x", donutPosition.x);
		animationPos.Add ("y", donutPosition.y);
		animationPos.Add ("z", donutPosition.z);
		animationPos.Add ("time", Core.CHANGE_SPEED);
		animationPos.Add ("delay", Core.CHANGE_DELAY);
		animationPos.Add ("oncomplete", oncomplete);
		animationPos.Add ("oncompletetarget", gameObject);
		animationPos.Add ("EaseType", "easeInQuad");
		
		iTween.MoveTo (donutObject.gameObject, animationPos);
	}
}
