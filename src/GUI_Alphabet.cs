/*
 * Draws a scrollable grid of 6×24 alphabet character buttons over one tall texture while edit mode
 * is on and the menu is visible. Picking a cell makes its index Core.ACTIVE_ALPHABET_CHAR, loads
 * the matching brush texture into ColorPixer and sends an analytics event. Scroll state comes from
 * the GUI_MENU base through UpdateScroll and scrollViewVector.
 */
using UnityEngine;

public class GUI_Alphabet : GUI_MENU {
	private float size = 115;
	private float margin = 10;
	private float marginY = 36;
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
		// Layout values are reassigned on every draw, so the field initializers only matter before
		// the first OnGUI.
		size = 115;
		margin = 10;
		marginY = 36;
		top_margin = 30;

		int bcount_x = 6;
		int bcount_y = 24;
		
		float bsize_x = 90;
		float bsize_y = 84;
		


		Rect r = getRect();
		
		float xStart = r.x;
		float yStart = r.y+120;
		
		
		// Skips drawing when this page sits more than a screen width off either side, as happens
		// while the drawer shows another menu.
		if (xStart>Screen.width || xStart < -Screen.width)
			return;
		
		
		// Content height is (84 + 36) * 24 + 30 = 2910 px, just covering the 2900 px texture drawn
		// below.
		scrollViewVector = GUI.BeginScrollView(new Rect(r.x, r.y+top_margin, Screen.width, 310), scrollViewVector, new Rect(0, 0, Screen.width-100, (bsize_y+marginY)*bcount_y+top_margin ));


		GUI.DrawTexture(new Rect(64, 0, 640, 2900), IconsLibrary.alphabetTexture2d);

		xStart = bsize_x;
		yStart = 28;

		
		for (int y = 0; y < bcount_y; y++)
		{
			for (int x = 0; x < bcount_x; x++)
			{
				// Example: cell x=2, y=3 is index 20 and lands at (90 + 100*2, 28 + 120*3) = (290,
				// 388).
				Rect buttonRect = new Rect(xStart + (bsize_x + margin)*x, yStart+((bsize_y+marginY)*y) , bsize_x, bsize_y);

				// With Lock.alphabet at 105 every cell is selectable; otherwise only indices 0–9,
				// 36–45, 72–81 and 108–117 respond to selection.
				if (Lock.alphabet == 105)					
				{
					// not lock
					if (GUI.Button(buttonRect, "") && !Core.BLOCK && !itemBlock)
					{
						SoundClass.INSTANCE.playDrop();
						Core.ACTIVE_ALPHABET_CHAR = 0 + x + y*bcount_x;
						
						ColorPixer.setBrushTexture(BrushLibrary.getBlackAlphabet(Core.ACTIVE_ALPHABET_CHAR));
			
						Plugin.SendEventWithCategory("Edit","Alphabet","Get Alphabet: "+(0 + x + y*bcount_x));
						
					}
				}
				else
				{
					int ci = 0 + x + y*bcount_x; 
					if (ci<10 || (ci>35 && ci<46)|| (ci>71 && ci<82)|| (ci>107 && ci<118))
					{
						// not lock
						if (GUI.Button(buttonRect, "") && !Core.BLOCK && !itemBlock)
						{
							SoundClass.INSTANCE.playDrop();
							
							
							Core.ACTIVE_ALPHABET_CHAR = 0 + x + y*bcount_x;
							
							ColorPixer.setBrushTexture(BrushLibrary.getBlackAlphabet(Core.ACTIVE_ALPHABET_CHAR));
							
							Plugin.SendEventWithCategory("Edit","Alphabet","Get Alphabet: "+(0 + x + y*bcount_x));
						}
					}
					else
					{
						// lock
						if (GUI.Button(buttonRect, "") && !Core.BLOCK)
						{
						}
					}
				}
				
				if (Core.ACTIVE_ALPHABET_CHAR == x + y*bcount_x)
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
