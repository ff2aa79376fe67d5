/*
 * Holds static show and hide flags plus a singleton for the color screen; OnGUI returns while
 * hidden and otherwise draws nothing. backToMenu passes control to ColorScreen.goToStartMenu, and
 * delayShow waits 1.5 seconds before sliding the drawer to position 3.
 */
using UnityEngine;
using System.Collections;

public class GUI_ColorScreen : MonoBehaviour {
	
	public static GUI_ColorScreen INSTANCE;
	
	public Texture2D buttonTexture;
	public Texture2D leftTexture;
	public Texture2D rightTexture;
	public Texture2D color1Texture;
	public Texture2D color2Texture;
	public Texture2D color3Texture;
	public Texture2D color4Texture;
	public Texture2D color5Texture;
	public Texture2D color6Texture;
	public Texture2D titleTexture;
	
	private static bool visible = false;
	
	
	private static bool menuVisible = false;
	
	private bool edit;
	private float scale = 1;
	
	// Use this for initialization
	void Start () {
		INSTANCE = this;
	}
	
	
	IEnumerator delayShow()
	{
		yield return new WaitForSeconds(1.5f);
		
		GUI_Drawer.showPosition(3);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnGUI()
	{
		if (!visible)
			return;
		
	}
	
	
	public void cancelPress()
	{
	}
	
	public void backToMenu()
	{
		ColorScreen.goToStartMenu();
	}
	
	
	
	
	public static void show()
	{
		visible = true;
	}
	
	
	
	public static void hide()
	{
		// Hiding clears menuVisible as well, while show sets only visible.
		visible = false;
		menuVisible = false;
	}
}
