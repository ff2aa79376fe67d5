/*
 * Keeps a singleton drawer rectangle whose y is tweened by iTween, and optionally paints the app
 * icon and title in the bottom corners. showPosition maps a position code to a height above the
 * bottom edge and animates drawerRect.y toward it, and GUI_Drawer_Menu reads the result through
 * getYPos. Start must run first, since the static methods go through INSTANCE.
 */
using UnityEngine;
using System.Collections;


public class GUI_Drawer : MonoBehaviour {
	
	public static bool appIconVisible = false;

	public Texture2D drawerTexture;
	public Rect drawerRect = new Rect();
	
	public static GUI_Drawer INSTANCE;

    public static float pos3;
	
	// Use this for initialization
	void Start () {
		INSTANCE = this;


        pos3 = Settings.ScaleX(340);
		
		float width = Screen.width;
        float height = Screen.height +10;



	    Core.RETINA_TEST();
        // The drawer starts full screen width with its top ScaleX(100) above the bottom edge.
        drawerRect = new Rect(Screen.width / 2 - width / 2 ,   Screen.height - Settings.ScaleX(100), width, height);
		
		
		

	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnGUI()
	{
		GUI.depth = 100;
		
		if (appIconVisible)
		{
			
			GUI.DrawTexture(new Rect(50, Screen.height - Settings.ScaleX(Library.appIcon.height)-50, Settings.ScaleX(Library.appIcon.width), Settings.ScaleX(Library.appIcon.height)), Library.appIcon);
			
			GUI.DrawTexture(new Rect(Screen.width - Settings.ScaleX(Library.appTitle.width)-50, Screen.height - Settings.ScaleX(Library.appTitle.height)-50, Settings.ScaleX(Library.appTitle.width), Settings.ScaleX(Library.appTitle.height)), Library.appTitle);
		}
	}
	
	
	
	
	public static void showPosition(int pos, float time = 0.5f, string oncomplete = "", System.Object  oncompletetarget = null, float delay = 0f)
    {
        

		INSTANCE.setPosition(pos, time, oncomplete, oncompletetarget,delay);
    }

	public static float getYPos()
	{

		return INSTANCE.drawerRect.y;
	}
	
    public static float ty;

	private void setPosition(int pos, float time, string oncomplete, System.Object oncompletetarget, float delay)
	{
		

		// Fallback for codes without a special case below.
		ty = pos * Core.yStepHeight/3f;


        if (pos == 3) ty = pos3;

        if (pos == 2) ty = Settings.ScaleX(240);

        if (pos == 1) ty = Settings.ScaleX(100);
        
        // Target y becomes -128, above the top edge; pos 0 gives Screen.height + 100, below the
        // bottom.
        if (pos == -1) ty = Screen.height + 128;

		if (pos == 0) ty = -100;
		
		Debug.Log("ty "+ty+"  pos "+pos);


		Hashtable args = iTween.Hash();
		
		args.Clear();

		args.Add("from", drawerRect.y);
		// GUI y grows downward, so a larger ty raises the drawer: pos 2 at ScaleX(240) lands 240
		// scaled pixels above the bottom.
		args.Add("to", Screen.height - ty);

		// The duration is taken from Core.CHANGE_SPEED.
		args.Add("time", Core.CHANGE_SPEED);
		if (delay>0)
			args.Add("delay", delay);
		else
			args.Add("delay", Core.CHANGE_DELAY);
		
		// The completion callback is registered only when a target object is given.
		if (oncompletetarget != null)
		{
			args.Add("oncomplete", oncomplete);
			args.Add("oncompletetarget", oncompletetarget);
		}
		
		args.Add("onupdate", "rectUpdate");
		args.Add("onupdatetarget", this.gameObject);
		
		
		
		args.Add("EaseType", "easeOutQuad");
		
		
		iTween.ValueTo(this.gameObject, args);
	}
	
	
	
	
	
	
	private void rectUpdate(float newValue)
	{
		// Keeps the rect horizontally centered while only y changes.
		drawerRect = new Rect(Screen.width/2 - drawerRect.width/2, newValue, drawerRect.width, drawerRect.height);
	}
}
