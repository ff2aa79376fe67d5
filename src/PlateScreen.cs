/*
 * Animates the donut object's scale with iTween to show the plate screen, swap the plate texture
 * and hand over to the color screen. The available flag blocks a new animation until the running
 * one finishes. Each step continues through an oncomplete callback that iTween calls by name on
 * this game object, so those methods must stay public and match their strings. The static entry
 * points go through INSTANCE, which is set in Start.
 */
using UnityEngine;
using System.Collections;

public class PlateScreen : MonoBehaviour 
{
	public static PlateScreen INSTANCE;
	public static bool visible = false;
	
	public GameObject donutObject;
	public GameObject plateObject;
	
	public Texture2D textureType1;
	public Texture2D textureType2;
	public Texture2D textureType3;
	
	bool available = true;
	int selectedTexture = 1;
	
	void Start () 
	{
		INSTANCE = this;
	}
	
	public static void selectTexture (int id)
	
	{
		INSTANCE.showTexture(id);
	}
	
	public static void show () 
	{
		INSTANCE.showScreen();
	}
	
	void showScreen()
	{
		if(!available)
			return;
		
		available = false;
		
		showPlate();
	}
	
	/// <summary>
	/// Hides the plate renderer, then grows the donut to full scale after Core.CHANGE_DELAY over
	/// Core.CHANGE_SPEED. showPlateComplete then frees available, sets visible and shows the plate
	/// GUI.
	/// </summary>
	public void showPlate(){
		plateObject.renderer.enabled = false;
		
		Hashtable animationPos = iTween.Hash ();
		animationPos.Add ("x", 1);
		animationPos.Add ("y", 1);
		animationPos.Add ("z", 1);
		animationPos.Add ("time", Core.CHANGE_SPEED);
		animationPos.Add ("delay", Core.CHANGE_DELAY);
		animationPos.Add ("oncomplete", "showPlateComplete");
		animationPos.Add ("oncompletetarget", gameObject);
		animationPos.Add ("EaseType", "easeOutQuad");
		
		iTween.ScaleTo (donutObject.gameObject, animationPos);
	}
	
	public void showPlateComplete(){
		
		available = true;
		visible = true;
		
		GUI_Drawer.showPosition(1,0.5f,string.Empty, null, 0);
		
		GUI_PlateScreen.show();
	}
	
	/// <summary>
	/// Ignored while another animation runs or when id is already selected, so repeating a
	/// selection does nothing. Otherwise the donut shrinks to zero, and showNewTexture swaps the
	/// texture while it is hidden.
	/// </summary>
	void showTexture(int id){
		if(!available)
			return;
		
		if(selectedTexture == id)
			return;
		
		selectedTexture = id;
		available = false;
		
		Hashtable animationPos = iTween.Hash ();
		animationPos.Add ("x", 0);
		animationPos.Add ("y", 0);
		animationPos.Add ("z", 0);
		animationPos.Add ("time", Core.CHANGE_SPEED);
		animationPos.Add ("delay", Core.CHANGE_DELAY);
		animationPos.Add ("oncomplete", "showNewTexture");
		animationPos.Add ("oncompletetarget", gameObject);
		animationPos.Add ("EaseType", "easeInQuad");
		
		iTween.ScaleTo (donutObject.gameObject, animationPos);
		
	}
	
	public void showNewTexture(){
		// Ids 1 to 3 pick textureType1 to textureType3; any other id keeps the current texture but
		// still plays the grow animation.
		switch(selectedTexture){
			case 1: plateObject.renderer.material.mainTexture = textureType1;
				break;
			case 2: plateObject.renderer.material.mainTexture = textureType2;
				break;
			case 3: plateObject.renderer.material.mainTexture = textureType3;
				break;
		}
		
		Hashtable animationPos = iTween.Hash ();
		animationPos.Add ("x", 1);
		animationPos.Add ("y", 1);
		animationPos.Add ("z", 1);
		animationPos.Add ("time", Core.CHANGE_SPEED);
		animationPos.Add ("delay", Core.CHANGE_DELAY);
		animationPos.Add ("oncomplete", "showNewTextureComplete");
		animationPos.Add ("oncompletetarget", gameObject);
		animationPos.Add ("EaseType", "easeOutQuad");
		
		iTween.ScaleTo (donutObject.gameObject, animationPos);
	}
	
	public void showNewTextureComplete(){
		
		available = true;
	}
	
	public static void showColorScreen(){
		INSTANCE.showColorS();
	}
	
	/// <summary>
	/// Moves the GUI to position 0 and shrinks the donut. Only after the shrink finishes are the
	/// plate GUI and plate renderer hidden and ColorScreen shown.
	/// </summary>
	void showColorS(){
		
		GUI_Drawer.showPosition(0,0.5f,string.Empty, null, 0);
		
		Hashtable animationPos = iTween.Hash ();
		animationPos.Add ("x", 0);
		animationPos.Add ("y", 0);
		animationPos.Add ("z", 0);
		animationPos.Add ("time", Core.CHANGE_SPEED);
		animationPos.Add ("delay", Core.CHANGE_DELAY);
		animationPos.Add ("oncomplete", "hidePlateScreenComplete");
		animationPos.Add ("oncompletetarget", gameObject);
		animationPos.Add ("EaseType", "easeInQuad");
		
		iTween.ScaleTo (donutObject.gameObject, animationPos);
	}
	
	public void hidePlateScreenComplete(){
		GUI_PlateScreen.hide();
		
		plateObject.renderer.enabled = false;
		
		ColorScreen.show();
	}
}
