/*
 * Pages horizontally between nine menus laid side by side, each one Screen.width wide, with px as
 * the shared horizontal offset other code reads through getXPos. A mouse drag below the drawer's
 * top edge moves px directly; on release findPosition picks a target page and iTween animates px
 * to -page * Screen.width, calling positionUpdate each frame and moveToPosComplete at the end.
 * Completion swaps the active menu, reports the view and toggles Core.DRAW_MODE for the sample
 * pages. Core.BLOCK is raised during a horizontal drag so menu buttons ignore the press.
 */
using UnityEngine;
using System.Collections;

public class GUI_Drawer_Menu : MonoBehaviour {

	public GUI_MENU modelMenu;
	public GUI_MENU glazeMenu;
	public GUI_MENU plateMenu;
	public GUI_Plate_Color plate_color_Menu;
	public GUI_MENU share_Menu;

	public GUI_MENU zigzag_Menu;



	public GUI_Sample sample_Menu;
	public GUI_Sample_1 sample_1_Menu;

	public GUI_Models3D model3D_1_Menu;
	public GUI_Models3D_2 model3D_2_Menu;

	/// <summary>
	/// Static, so drag state is shared; isMove stays true while a page tween runs and blocks new
	/// drags.
	/// </summary>
	private static bool mouseDown;
	private static bool isMove;

	private static int count = 0;
	private ArrayList menuItems = new ArrayList();
	
	public static GUI_Drawer_Menu INSTANCE;

	private float startX;
	private float startY;
	private float startMenuX;
	private float speed;

	
	public static bool xLock;
	private bool yLock;
	
	
	private int targetPosition = 0;
	private int previewPosition = 0;


	static float px = 0;


	
    bool undoAvalible = true;

	void Start () {
		INSTANCE = this;
		
		
		Core.RETINA_TEST();
		
		Init();
		

	}
	
	
	
	
	void OnGUI()
	{
	  if(!Core.EDIT_MODE)return;
		GUI.depth = 100;
		// The background is drawn 14 px below the drawer's current top, across the full screen
		// width.
		Rect contRect = new Rect(0, GUI_Drawer.getYPos(), 0, 0);
        Rect r = Library.getDrawerRect();

       

        r.width = Screen.width;
        r.height = Settings.ScaleX(340);
        r.x = contRect.x -(r.width - Screen.width)/2;
        r.y = contRect.y + 4+10;
		
		GUI.DrawTexture(r, Library.getDrawerTexture());
	}
	
	
	
	
	
	void Update () {
		if(!Core.EDIT_MODE)return;
        // Input.mousePosition has its origin at the bottom, so only presses below the drawer's top
        // edge start a drag.
        if (Input.GetMouseButtonDown(0) && !mouseDown && Input.mousePosition.y < Screen.height - GUI_Drawer.getYPos())
        {
            startX = Input.mousePosition.x;
            startY = Input.mousePosition.y;
            startMenuX = px;

            mouseDown = true;
            speed = 0;

            xLock = false;
            yLock = false;
        }
		
		if (Input.GetMouseButtonUp(0) && mouseDown)
		{
			findPosition(px);
		}
		
		
		
		if (mouseDown && !isMove)
		{
			float minusX = Input.mousePosition.x - startX;
			float minusY = Input.mousePosition.y - startY;
			
			// On pages 3, 5, 6 and 7 a vertical drag beyond Core.yLockSize locks out horizontal
			// paging so the menu can scroll instead.
			if (Mathf.Abs(minusY) > Core.yLockSize && !xLock )
			{
				if (targetPosition == 3 || targetPosition == 5 || targetPosition == 6 || targetPosition == 7)
				yLock = true;
			}
			
			if (Mathf.Abs(minusX) > 20 && !yLock)
			{
				Core.BLOCK = true;
				xLock = true;
				
				
				// The 20 px dead zone is removed from the offset so the page does not jump when
				// the drag starts.
				if (minusX > 0)
					px = startMenuX + minusX - 20;
				else
					px = startMenuX + minusX + 20;
				
				
			}
			else
			{
				Core.BLOCK = false;
			}
			
			

            if (px > 100)
            {
                px = 100;
            }

			// Allows 100 px of overscroll past either end; with 9 menus on a 1024 px screen px
			// stays between 100 and -8292.
			if (px < -(Screen.width*(count-1)+100))
			{
				px = -(Screen.width*(count-1)+100);
			}
			
			
		}
		
	}
	
	
	void FixedUpdate()
	{
		if (mouseDown && !isMove)
		{
			// Counts fixed steps while the button is held; findPosition treats fewer than 20 as a
			// quick flick.
			speed ++;
			
		}
	}
	
	
	private void Init()
	{
		AddMenu(modelMenu, 0);
		AddMenu(glazeMenu, 1);
		AddMenu(plateMenu, 2);
		AddMenu(plate_color_Menu, 3);
		AddMenu(zigzag_Menu, 4);
		AddMenu(model3D_1_Menu, 5);
        AddMenu(model3D_2_Menu, 6);
		AddMenu(sample_Menu, 7);
		AddMenu(sample_1_Menu, 8);
	}
	
	
	private void AddMenu(GUI_MENU menu, int id)
	{
		// Registration order fixes each menu's page index and the page count.
		menu.Init(id);
		menuItems.Add(menu);
		
		count++;
	}


    public void showEnd()
    {
        // Jumps to the last page without tweening or changing targetPosition.
        px = -(count-1) * Screen.width;
    }


	public void show()
	{
        // getEditXPos returns 0 until this two-second tween completes.
        undoAvalible = false;
        targetPosition = 0;


        Hashtable args = iTween.Hash();

        args.Clear();


        args.Add("from", px);
        args.Add("to", -targetPosition * Screen.width);

        args.Add("time", 2f);
        args.Add("delay", 0f);
        args.Add("oncomplete", "moveToPosComplete");
        args.Add("oncompletetarget", this.gameObject);
        
        args.Add("onupdate", "positionUpdate");
        args.Add("onupdatetarget", this.gameObject);
        
        args.Add("EaseType", "easeInOutCubic");
        
        
        iTween.ValueTo(this.gameObject, args);
        isMove = true;
	}
	
	
	
	
	private void findPosition(float position)
	{ 
		
		if (isMove)	return;
		
		if (speed < 20)
		{
			
			// A quick flick changes page when the pointer travelled more than 100 px; a slower
			// drag needs px itself moved more than 100 px from where it started.
			if (Mathf.Abs(startX - Input.mousePosition.x)> 100)
			{
				if (startX > Input.mousePosition.x)
					targetPosition++;
				
				if (startX < Input.mousePosition.x)
					targetPosition--;
			}
			
			
		}
		else
		{
			
			if (startX > Input.mousePosition.x && (startMenuX - position)>100)
				targetPosition++;
			
			if (startX < Input.mousePosition.x && (position - startMenuX)>100)
				targetPosition--;
			
			
		}
		
		
		
		// Clamping keeps the index valid for menuItems.
		if (targetPosition<0)
			targetPosition = 0;
		
		if (targetPosition >= menuItems.Count)
			targetPosition = menuItems.Count-1;
		
		mouseDown = false;

		Hashtable args = iTween.Hash();

		args.Clear();

		args.Add("from", position);
		args.Add("to", -targetPosition * Screen.width);
		args.Add("time", Core.CHANGE_SPEED);
		args.Add("delay", Core.CHANGE_DELAY);
		args.Add("oncomplete", "moveToPosComplete");
		args.Add("oncompletetarget", this.gameObject);
		
		args.Add("onupdate", "positionUpdate");
		args.Add("onupdatetarget", this.gameObject);
		
		
		args.Add("EaseType", "easeOutQuad");

        iTween.ValueTo(this.gameObject, args);
        isMove = true;
	}
	

	public void positionUpdate(float newValue)
	{
		px = newValue;
	}
	
	public void moveToPosComplete()
	{
        undoAvalible = true;
		mouseDown = false;
        isMove = false;
		Core.BLOCK = false;

		// Settling back on the same page only clears drag flags; no menu is deactivated or
		// reactivated.
		if (previewPosition == targetPosition) return;
		
		GUI_MENU prM = (GUI_MENU)menuItems[previewPosition];
		prM.deactive();
		
		previewPosition = targetPosition;
		GUI_MENU curM = (GUI_MENU)menuItems[targetPosition];
		
		curM.scrollSpeed = 0;
		curM.active();

        switch (targetPosition)
        {
            case 0:
                Plugin.SendView("Model");
                break;
            case 1:

                Plugin.SendView("Glaze");
                break;
            case 2:
                Plugin.SendView("Plate");
                break;
            case 3:
                Plugin.SendView("Plate Color");
                break;
            case 4:

                Plugin.SendView("Frostings");
                break;

            case 5:

                Plugin.SendView("Basic");
                break;

            case 6:

                Plugin.SendView("Fine");
                break;

            case 7:
                Plugin.SendView("Share");
                break;

            default:
                Plugin.SendView("Plate Color");
                break;

        }

		// Pages 7 and 8 are drawing pages and load the brush for their active sample.
		if (targetPosition == 7 || targetPosition == 8)
			Core.DRAW_MODE = true;
		else
			Core.DRAW_MODE = false;


        if (targetPosition == 7)
        {
            ColorPixer.setBrushTexture(BrushLibrary.getSample(Core.ACTIVE_SAMPLE));
        }

        if (targetPosition == 8)
        {
            ColorPixer.setBrushTexture(BrushLibrary.getSample2(Core.ACTIVE_SAMPLE_1));
        }

        if( targetPosition != 9)
        {
            GUI_Share.show();
        }
	}
	
	public static void fastReset()
	{
		Core.DRAW_MODE = false;
		// Moves straight to page 0 without a tween or menu activation.
		px = 0;
		INSTANCE.targetPosition = 0;
		
	}


    public static void resetSubMenu()
    {
        INSTANCE.plate_color_Menu.reset();

        INSTANCE.sample_Menu.reset();
        Core.ACTIVE_SAMPLE = 0;

        INSTANCE.sample_1_Menu.reset();
        Core.ACTIVE_SAMPLE_1 = 0;

    }
    
    
    

	
	private void updateXPos()
	{
	}
	
	
	
	
	
	
	
	
	public static float getXPos()
	{
		return px;
	}
	
	public static float getEditXPos()
	{
		// pu is how far page 7 sits from the view: 0 when px = -7*Screen.width.
		float pu = 7*Screen.width + px;
		float mm = 0;
		
		if (pu  >= -Screen.width && pu < 106)
		{
			// The result is 1 with page 7 in place and fades to 0 over 106 px either way; on a
			// 1024 px screen px = -7115 gives pu 53 and 0.5, and pu = -1077 also gives 0.5.
			mm = 1 - pu / 106;
			
			
			if (pu < 0)
				mm = 1;
			
			
			if (pu > 106)
				mm = 0;
		}
		
		
		if (pu <= -Screen.width)
				mm = 1 + (pu+Screen.width) / 106;
		
		
		if (!INSTANCE.undoAvalible)
			return 0;
		return mm;
	}
}
