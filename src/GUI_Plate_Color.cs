/*
 * Draws a scrollable 5-by-4 grid of plate colors in edit mode over the plate background picture.
 * Update advances the inherited scroll, and OnGUI draws the background and then the grid. Locked
 * cells, whose Stars_Settings.PLATE_COLOR entry is above zero, show a lock and call Unlock. An
 * open cell click needs Core.BLOCK, the inherited itemBlock and Core.blockPlateColorMenu all to be
 * unset. It stores the 0-based index in Core.PLATE_COLOR, applies the 1-based texture number
 * through Plate_Core and sends an analytics event.
 */
using UnityEngine;


public class GUI_Plate_Color : GUI_MENU
{



    private float size = 115f;
    private float margin;
    private float top_margin = 30f;


    void Start()
    {
        
    }

    void Update()
    {

        UpdateScroll();

    }

    void OnGUI()
    {
       
        if (!visible || !Core.EDIT_MODE) return;

  
        drawBackground();

        drawButtons();


    }

    void drawButtons()
    {

        size = Settings.ScaleX(115f);
        margin = Settings.ScaleX(0f);
        top_margin = Settings.ScaleX(30f);

        int Xnum = 5;
        int Ynum = 4;

        float sizeX = Settings.ScaleX(125f);
        float sizeY = Settings.ScaleX(121f);

        Rect rect = getRect();
        float startX = rect.x;
        float startY = rect.y + Settings.ScaleX(120);



        // Returning before BeginScrollView keeps the begin and end calls paired.
        if (startX > Screen.width || startX < -Screen.width) return;

        // Unscaled content height is (121 + 0) * 4 + 30 = 514 in a 320-high view, covering the
        // 500-high background.
        scrollViewVector = GUI.BeginScrollView ( new Rect(rect.x, rect.y + top_margin, Screen.width, Settings.ScaleX(320f)), scrollViewVector, new Rect(0, 0, Screen.width - 100, (sizeY + margin)*Ynum + top_margin) );

        startX = Settings.ScaleX(64f);
        startY = 0;

        GUI.DrawTexture(new Rect(startX, 0, Settings.ScaleX(640f), Settings.ScaleX(500f)), IconsLibrary.plateTexture2d);

        for (int i = 0; i < Ynum; i++)
        {


            for (int j = 0; j < Xnum; j++)
            {

               
                Rect ButtonRect = new Rect(startX + (sizeX + margin)*j , margin + startY + (sizeY + margin)* i, sizeX, sizeY);


                // Ids run from 0 to 19 row by row and index both the lock array and
                // Core.PLATE_COLOR.
                int id = j + i * Xnum;


                    // The lock branch checks only Core.BLOCK, so unlocking still works while
                    // itemBlock or Core.blockPlateColorMenu stops color changes.
                    if (Stars_Settings.PLATE_COLOR [ id ] > 0) {

                        GUI.DrawTexture(ButtonRect, Library.lockIcon);

                        if (GUI.Button(ButtonRect, string.Empty) && !Core.BLOCK) {

                            Advertisement.showAdAfterClick();
                            SoundClass.INSTANCE.playDrop();

                            Stars_Settings.Unlock (Stars_Settings.PLATE_COLOR, id, "PLATE_COLOR");

                        }

                    }
                    else if (GUI.Button(ButtonRect, string.Empty) && !Core.BLOCK  &&  !itemBlock  && !Core.blockPlateColorMenu) {
                        Advertisement.showAdAfterClick();
                        SoundClass.INSTANCE.playDrop();
					   
                        // Reselecting the current color still runs the ad hook and the sound, but
                        // sends no texture change or event.
                        if (Core.PLATE_COLOR != j + i*Xnum) {
					
                            Core.PLATE_COLOR = j + i*Xnum;                        
                            // Plate_Core receives the 1-based number: row 1, column 2 is id 7 and
                            // is sent as 8 together with Core.PLATE_TYPE_COLOR. The event label
                            // uses the same 8.
                            Plate_Core.showPlateTexture ( j + i*Xnum + 1, Core.PLATE_TYPE_COLOR);
                            Plugin.SendEventWithCategory("Edit", "Plate Color", "Set Plate Color: " + ( j + i*Xnum + 1 ) );
                                                        
                        };

                    };

					

					//show selected
					if (Core.PLATE_COLOR == j + i*Xnum)
						GUI.DrawTexture(ButtonRect, Library.selectedIcon);



            }

        }
        

        GUI.EndScrollView ();



    }

    public void reset() {
        scrollViewVector = Vector2.zero;
    }




}
