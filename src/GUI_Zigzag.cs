/*
 * Draws a 4-by-2 grid of zigzag color buttons over one centered texture in the edit panel. Update
 * rescales the sizes and follows the drawer's x position every frame, and OnGUI draws only while
 * the panel is visible and in edit mode. Each cell's id, c + r * 4, indexes
 * Stars_Settings.ZIGZAG_COLOR: a positive entry draws a lock and unlocks on click. Any other entry
 * applies the color through ModelCore.showZigZag when clicked, and the cell matching
 * Core.ZIG_ZAG_COLOR gets a highlight.
 */
using UnityEngine;

public class GUI_Zigzag : GUI_MENU
{
    //Sizes
    private float sizeX = 157;

    private float sizeY = 147;

    //Margins
    private float marginX = 5;
    private float marginY = 2;

    private float top_margin = 20;

    void Start()
    {

    }
	
	// Update is called once per frame
	void Update ()
	{

        sizeX = Settings.ScaleX(157);
        sizeY = Settings.ScaleX(147);

        marginX = Settings.ScaleX(5);

        marginY = Settings.ScaleX(2);

        top_margin = Settings.ScaleX(20);

	    setXPosition(GUI_Drawer_Menu.getXPos());

	}

    void OnGUI()
    {
        if (!visible || !Core.EDIT_MODE)
            return;

        drawBackground();

        drawButtons();
    }

    private void drawButtons()
    {
        int col_cnt = 4;
        int row_cnt = 2;

        // Centers the texture horizontally: with Screen.width 1080 and a scaled width of 640, x is
        // the panel x plus 220.
        float x = getRect().x + (Screen.width - Settings.ScaleX(IconsLibrary.zigzagTexture2d.width))/2;

        // Centers the texture vertically in the space below top_margin within GUI_Drawer.ty.
        float y = getRect().y + top_margin + (GUI_Drawer.ty - top_margin - Settings.ScaleX(IconsLibrary.zigzagTexture2d.height)) / 2;

        if (getRect().x > Screen.width || getRect().x < -Screen.width)
        {
            return;
        }


        // There is no scroll view here, so all cell rects are in screen coordinates.
        Rect tempRect = new Rect(
                  x,
                  y,
                  Settings.ScaleX(IconsLibrary.zigzagTexture2d.width), Settings.ScaleX(IconsLibrary.zigzagTexture2d.height)
        );

        GUI.DrawTexture(tempRect, IconsLibrary.zigzagTexture2d);

        int id;

        for (int r = 0; r < row_cnt; r++)
        {
            for (int c = 0; c < col_cnt; c++)
            {

                 // ids run from 0 to 7, so ZIGZAG_COLOR needs at least eight entries.
                 id = c + r * col_cnt;

                // Cells step by sizeX and sizeY with no gap between them; marginX and marginY
                // shift the whole grid up and left. At a scale of 1, c = 1, r = 1 starts at x +
                // 152, y + 145.
                tempRect = new Rect(
                     x + sizeX * c - marginX,
                     y + sizeY * r - marginY,
                     sizeX, sizeY
                );

                if (Stars_Settings.ZIGZAG_COLOR[id] > 0)
                {
                    //BLOCK 
                    GUI.DrawTexture(tempRect, Library.lockIcon);
                    if (GUI.Button(tempRect, string.Empty) && !Core.BLOCK)
                    {
                        // unlock
                        Advertisement.showAdAfterClick();
                        SoundClass.INSTANCE.playDrop();
                        Stars_Settings.Unlock(Stars_Settings.ZIGZAG_COLOR, id, "ZIGZAG_COLOR");
                    }

                }
                else
                {
                    
                    //ALL FREE
                    if (GUI.Button(tempRect, string.Empty) && !Core.BLOCK && !Core.blockZigzagMenu)
                    {
                        Advertisement.showAdAfterClick();
                        SoundClass.INSTANCE.playDrop();

                        // Clicking the already active color still plays the ad and the sound, but
                        // skips reapplying the color and sending the analytics event.
                        if (Core.ZIG_ZAG_COLOR != id)
                        {
                            ModelCore.showZigZag(id);

                            Plugin.SendEventWithCategory("Edit", "Frostings", "Set Frostings Color: " + id);
                        }
                    }
                }

                //Active
                if (Core.ZIG_ZAG_COLOR == id)
                {
                    GUI.DrawTexture(tempRect, Library.selectedIcon);
                }
            }
        }


        y = GUI_Drawer.getYPos() + 10.0f / Core.ScaleY;
    }
}
