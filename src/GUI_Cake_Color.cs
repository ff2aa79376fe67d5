/*
 * Shows a 5×4 grid of cake color swatches drawn from one texture, with every size passed through
 * Settings.ScaleX so the layout follows screen scaling. A locked swatch, marked by a nonzero
 * Stars_Settings.CAKE_COLOR entry, shows a lock icon and hands its index to Stars_Settings.Unlock
 * when pressed. An unlocked one becomes Core.CAKE_COLOR and updates the cake texture through
 * ColorScreen.
 */
using UnityEngine;

public class GUI_Cake_Color : GUI_MENU {

	private float size = 115;
	private float margin = 0;
	private float top_margin = 30;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		UpdateScroll();
	}
	
	void OnGUI()
	{
		if (!visible || !Core.EDIT_MODE)
			return;
		
		drawBackground();
		
		drawButtons();
	}
	
	
	void drawButtons()
	{
		size = Settings.ScaleX(115);
		margin = 0;
		top_margin = Settings.ScaleX(30);

		int bcount_x = 5;
		int bcount_y = 4;
		
		float bsize_x = Settings.ScaleX(125);
		float bsize_y = Settings.ScaleX(121);
		
		Rect r = getRect();
		
		float xStart = r.x;
		float yStart = r.y + Settings.ScaleX(120);
		
		
		if (xStart>Screen.width || xStart < -Screen.width)
			return;
		
		
		scrollViewVector = GUI.BeginScrollView(new Rect(r.x, r.y+top_margin, Screen.width, Settings.ScaleX(320)), scrollViewVector, new Rect(0, 0, Screen.width-100, (bsize_y+margin)*bcount_y+top_margin ));
		
		
		
		
		xStart = Settings.ScaleX(64);
		yStart = 0;

		GUI.DrawTexture(new Rect(xStart, 0, Settings.ScaleX(640), Settings.ScaleX(500)), IconsLibrary.cakeTexture2d);
		
		
		for (int y = 0; y < bcount_y; y++)
		{
			for (int x = 0; x < bcount_x; x++)
			{
				Rect buttonRect = new Rect(xStart + (bsize_x + margin)*x, margin +yStart+((bsize_y+margin)*y) , bsize_x, bsize_y);
				
				// The index is x + y*5, so x=3, y=2 reads entry 13.
				if (Stars_Settings.CAKE_COLOR[ x + y*bcount_x] > 0)
				{
					// not unlock
					GUI.DrawTexture(buttonRect, Library.lockIcon);
					
					if (GUI.Button(buttonRect, "") && !Core.BLOCK)
					{	
						SoundClass.INSTANCE.playDrop();
						
						Stars_Settings.Unlock(Stars_Settings.CAKE_COLOR, x + y*bcount_x, "CAKE_COLOR");
					}
				}
				else
				{
					// unlock
					if (GUI.Button(buttonRect, "") && !Core.BLOCK && !itemBlock && !Core.blockPlateColorMenu)
					{	
						SoundClass.INSTANCE.playDrop();
						
						
						// Pressing the current color again does nothing, so no texture swap or
						// event is repeated.
						if (Core.CAKE_COLOR != 0 + (x + y*bcount_x))
						{
							Core.CAKE_COLOR = 0 + (x + y*bcount_x);
							ColorScreen.selectCakeTexture(Core.CAKE_COLOR);
						
							// The event reports a one-based number, so index 13 is sent as 14.
							Plugin.SendEventWithCategory("Edit","Plate Color","Set Plate Color: "+(0 + (x + y*bcount_x) +1));
						}
					}
				}
				
				if (Core.CAKE_COLOR == 0 + (x + y*bcount_x))
					GUI.DrawTexture(buttonRect, Library.selectedIcon);
			}
		}
		
		GUI.EndScrollView();
		
		
	}
	
	
	
	
	public void reset()
	{
		scrollViewVector = Vector2.zero;
		
	}
	
}
