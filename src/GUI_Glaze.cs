/*
 * Draws a drawer page holding a 4 by 2 grid of glaze colors over a backdrop texture, shown only in
 * edit mode. Update rescales the cell sizes each frame and follows the drawer's horizontal
 * position through the GUI_MENU base class. A cell whose Stars_Settings.GLAZE_COLOR entry is above
 * zero shows a lock and is unlocked when pressed. An open cell sets Core.GLAZE_COLOR, selects its
 * texture and refreshes the glaze icons of both model types.
 */
using UnityEngine;

public class GUI_Glaze : GUI_MENU
{

    private float marginX;
    private float marginY;
    private float sizeX = 157;
    private float sizeY = 147;
    private float top_margin = 20;
    void Start()
    {

    }


    void Update()
    {
        sizeX = Settings.ScaleX(157);
        sizeY = Settings.ScaleX(147);
        marginX = 0;
        marginY = 0;
        top_margin = 20;

        setXPosition(GUI_Drawer_Menu.getXPos());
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

        int countX = 4;
        int countY = 2;


        // The backdrop is centered horizontally in the page, and vertically in the part of the
        // drawer height GUI_Drawer.ty that lies below top_margin.
        float posX = getRect().x + (Screen.width - Settings.ScaleX(IconsLibrary.glazeTireTexture2d.width)) / 2;

        float posY = getRect().y + top_margin + (GUI_Drawer.ty - top_margin - Settings.ScaleX(IconsLibrary.glazeTireTexture2d.height)) / 2;

        // Skips drawing when the page lies more than a screen width away, that is, fully off
        // screen.
        if (posX > Screen.width || posX < -Screen.width)
            return;



        Rect rect = new Rect(posX, posY, Settings.ScaleX(IconsLibrary.glazeTireTexture2d.width), Settings.ScaleX(IconsLibrary.glazeTireTexture2d.height));
        GUI.DrawTexture(rect, IconsLibrary.glazeTireTexture2d);


        for (int y = 0; y < countY; y++)
        {
            for (int x = 0; x < countX; x++)
            {
                // Row-major index: cell x 2 in row 1 gives 2 + 1 * 4 = 6.
                int id = x + y * countX;

                rect = new Rect(posX + sizeX * x - marginX, posY + sizeY * y - marginY, sizeX, sizeY);

                if (Stars_Settings.GLAZE_COLOR[id] > 0)
                {
                    GUI.DrawTexture(rect, Library.lockIcon);
                    // GUI.Button is evaluated before the block flags, so a blocked tap is still
                    // consumed, just without effect.
                    if (GUI.Button(rect, "") && !Core.BLOCK)
                    {

                        Advertisement.showAdAfterClick();
                        SoundClass.INSTANCE.playDrop();

                        Stars_Settings.Unlock(Stars_Settings.GLAZE_COLOR, id, "GLAZE_COLOR");
                    }

                }
                else if (GUI.Button(rect, "") && !Core.BLOCK && !Core.blockGlazeMenu)
                {

                    Advertisement.showAdAfterClick();
                    SoundClass.INSTANCE.playDrop();

                    // Pressing the already selected color still plays the sound and runs the ad
                    // hook but changes nothing; the analytics label numbers colors from 1.
                    if (Core.GLAZE_COLOR != id)
                    {
                        Core.GLAZE_COLOR = id;
                        ColorScreen.selectTexture(Core.GLAZE_COLOR);

                        Library.getGlazeIcon(Core.TIRE_TYPE, Core.GLAZE_COLOR);
                        Library.getGlazeIcon(Core.FULL_TYPE, Core.GLAZE_COLOR);

                        if (Core.ACTIVE_MODEL_TYPE == Core.TIRE_TYPE)
                            Plugin.SendEventWithCategory("Edit", "Glaze", "Set Tire Color: " + (Core.GLAZE_COLOR + 1));
                        else
                            Plugin.SendEventWithCategory("Edit", "Glaze", "Set Full Color: " + (Core.GLAZE_COLOR + 1));


                    }

                }

                if (Core.GLAZE_COLOR == id)
                {
                    GUI.DrawTexture(rect, Library.selectedIcon);

                }

            }
        }

        posY = GUI_Drawer.getYPos() + 10 / Core.ScaleY;
    }


}
