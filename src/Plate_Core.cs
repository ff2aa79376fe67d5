/*
 * Swaps the plate's mesh or texture behind a two-step slide of rootModel. The model slides out by
 * Core.changeTargetX, the change is made while it is away, then it jumps to the opposite side and
 * slides back to where it started. The static AVAILABLE flag rejects new requests until the slide
 * finishes, and Core.blockPlateMenu or Core.blockPlateColorMenu is raised while it runs; each
 * completion callback clears both flags. iTween calls the step methods by name on this game
 * object. The changeFast methods make the same change with no animation and no lock.
 */
using UnityEngine;
using System.Collections;

public class Plate_Core : MonoBehaviour 
{
	public GameObject rootModel;
	public GameObject donutModel;
	public GameObject plateModel;
	public MeshFilter plateMesh;
	
	public GameObject plateShadowModel;
	
	public Texture2D model_shadow_1;
	public Texture2D model_shadow_2;
	
	
	/// <summary>
	/// rootModel's starting position, captured in the first step and reused by the second to place
	/// and return the model.
	/// </summary>
	private Vector3 rootPosition;
	
	public static Plate_Core INSTANCE;
	/// <summary>
	/// Static, so the lock is shared by every Plate_Core instance.
	/// </summary>
	private static bool AVAILABLE = true;

	void Start () 
	{
		INSTANCE = this;
	}
	
	/// <summary>
	/// Goes through INSTANCE, which is set in Start, and marks Core.CHANGED.
	/// </summary>
	public static void showPlateModel(string modelName){
	
		INSTANCE.changePlateModel(modelName);
		Core.CHANGED = true;
	}
	
	void changePlateModel(string modelName){
	
		if(!AVAILABLE)
			return;
		
		AVAILABLE = false;
		Core.blockPlateMenu = true;
		
		// Example: with the root at x 0 and changeTargetX 10, the root slides to -10,
		// changePlateModelStepTwo jumps it to 10, and it slides back to 0.
		rootPosition = new Vector3(rootModel.transform.position.x, rootModel.transform.position.y, rootModel.transform.position.z);
		
		Hashtable animationPos = iTween.Hash ();
		animationPos.Add ("x", rootPosition.x - Core.changeTargetX);
		animationPos.Add ("y", rootPosition.y);
		animationPos.Add ("z", rootPosition.z);
		animationPos.Add ("time", Core.CHANGE_SPEED);
		animationPos.Add ("delay", Core.CHANGE_DELAY);
		animationPos.Add ("oncomplete", "changePlateModelStepTwo");
		animationPos.Add ("oncompletetarget", gameObject);
		// iTween hands modelName to changePlateModelStepTwo, so the swap uses the requested model.
		animationPos.Add ("oncompleteparams", modelName);
		animationPos.Add ("EaseType", "easeInQuad");
		
		iTween.MoveTo (rootModel.gameObject, animationPos);
	}
	
	public void changePlateModelStepTwo (string modelName){
		
		changeModel(modelName);
		
		// Putting the model on the far side makes it come back from the direction opposite to the
		// one it left by.
		rootModel.transform.position = new Vector3(rootPosition.x + Core.changeTargetX, rootPosition.y, rootPosition.z);
		
		Hashtable animationPos = iTween.Hash ();
		animationPos.Add ("x", rootPosition.x);
		animationPos.Add ("y", rootPosition.y);
		animationPos.Add ("z", rootPosition.z);
		animationPos.Add ("time", Core.CHANGE_SPEED);
		animationPos.Add ("delay", Core.CHANGE_DELAY);
		animationPos.Add ("oncomplete", "changePlateModelComplete");
		animationPos.Add ("oncompletetarget", gameObject);
		animationPos.Add ("EaseType", "easeInQuad");
		
		iTween.MoveTo (rootModel.gameObject, animationPos);
	}
	
	public void changePlateModelComplete (){
		AVAILABLE = true;
		Core.blockPlateMenu = false;
		Core.blockPlateColorMenu = false;
	}
	
	//change texture
	
	public static void showPlateTexture(int id, string type){
	
		INSTANCE.changePlateTexture(id, type);
		Core.CHANGED = true;
	}
	
	void changePlateTexture(int id, string type){
	
		if(!AVAILABLE)
			return;
		
		AVAILABLE = false;
		Core.blockPlateColorMenu = true;
		
		// The type is recorded here because the loader used in step two does not record it.
		Core.ACTIVE_PLATE_TYPE = type;
		
		rootPosition = new Vector3(rootModel.transform.position.x, rootModel.transform.position.y, rootModel.transform.position.z);
		
		Hashtable animationPos = iTween.Hash ();
		animationPos.Add ("x", rootPosition.x - Core.changeTargetX);
		animationPos.Add ("y", rootPosition.y);
		animationPos.Add ("z", rootPosition.z);
		animationPos.Add ("time", Core.CHANGE_SPEED);
		animationPos.Add ("delay", Core.CHANGE_DELAY);
		animationPos.Add ("oncomplete", "changePlateTextureStepTwo");
		animationPos.Add ("oncompletetarget", gameObject);
		// id reaches changePlateTextureStepTwo the same way modelName does for model changes.
		animationPos.Add ("oncompleteparams", id);
		animationPos.Add ("EaseType", "easeInQuad");
		
		iTween.MoveTo (rootModel.gameObject, animationPos);
	}
	
	public void changePlateTextureStepTwo (int id){
		
		changeFastPlateColor(id);
		
		rootModel.transform.position = new Vector3(rootPosition.x + Core.changeTargetX, rootPosition.y, rootPosition.z);
		
		Hashtable animationPos = iTween.Hash ();
		animationPos.Add ("x", rootPosition.x);
		animationPos.Add ("y", rootPosition.y);
		animationPos.Add ("z", rootPosition.z);
		animationPos.Add ("time", Core.CHANGE_SPEED);
		animationPos.Add ("delay", Core.CHANGE_DELAY);
		animationPos.Add ("oncomplete", "changePlateTextureComplete");
		animationPos.Add ("oncompletetarget", gameObject);
		animationPos.Add ("EaseType", "easeInQuad");
		
		iTween.MoveTo (rootModel.gameObject, animationPos);
	}
	
	public void changePlateTextureComplete (){
		AVAILABLE = true;
		Core.blockPlateMenu = false;
		Core.blockPlateColorMenu = false;
	}
	
	
	
	public static void changeFastPlateModel(string modelName){
	
		INSTANCE.changeModel(modelName);
	}
	
	/// <summary>
	/// Each plate type pairs a mesh from PlateLibrary with a shadow texture id: simple 2, spinned
	/// 1, flower 4, octagon 3. A name that matches none of them changes nothing.
	/// </summary>
	void changeModel(string modelName){
		if(modelName == Core.PLATE_SIMPLE_TYPE){
			plateMesh.mesh = PlateLibrary.INSTANCE.plate1Mesh;
			Core.ACTIVE_PLATE_TYPE = Core.PLATE_SIMPLE_TYPE;
			plateShadowModel.renderer.material.mainTexture = PlateLibrary.getPlateShadowTexture(2);
		}else if(modelName == Core.PLATE_SPINNED_TYPE){
			plateMesh.mesh = PlateLibrary.INSTANCE.plate2Mesh;
			Core.ACTIVE_PLATE_TYPE = Core.PLATE_SPINNED_TYPE;
			plateShadowModel.renderer.material.mainTexture = PlateLibrary.getPlateShadowTexture(1);
		}else if(modelName == Core.PLATE_FLOWER_TYPE){
			plateMesh.mesh = PlateLibrary.INSTANCE.plate3Mesh;		
			Core.ACTIVE_PLATE_TYPE = Core.PLATE_FLOWER_TYPE;
			plateShadowModel.renderer.material.mainTexture = PlateLibrary.getPlateShadowTexture(4);
		}else if(modelName == Core.PLATE_OCTAGON_TYPE){
			plateMesh.mesh = PlateLibrary.INSTANCE.plate4Mesh;
			Core.ACTIVE_PLATE_TYPE = Core.PLATE_OCTAGON_TYPE;
			plateShadowModel.renderer.material.mainTexture = PlateLibrary.getPlateShadowTexture(3);
		}
	}
	
	
	
	public static void changeFastPlateColor(int color){
		
		INSTANCE.changeColor(color);
	}
	
	void changeColor(int color){
		// Uses the single-argument loader, which always reads a plate-texture resource and unloads
		// the plate texture loaded before it.
		plateModel.renderer.material.mainTexture = PlateLibrary.getPlateTexture(color);
	}
	
	
	public static void ChangeModel(){
		// Sets the material's _DecalTex slot to model_shadow_1.
		INSTANCE.plateModel.renderer.material.SetTexture("_DecalTex", INSTANCE.model_shadow_1);
	}
	
	/// <summary>
	/// Sets _DecalTex to model_shadow_1, as ChangeModel does.
	/// </summary>
	public static void ChangeModelFast(string type){
		INSTANCE.plateModel.renderer.material.SetTexture("_DecalTex", INSTANCE.model_shadow_1);
	} 
}
