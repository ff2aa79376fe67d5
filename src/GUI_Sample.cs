/*
 * Draws a scrollable 6-by-7 grid of brush samples in edit mode over a sample background picture.
 * Locked cells, whose Stars_Settings.SAMPLE entry is above zero, show a lock and call Unlock on
 * click. An open cell click is stopped by Core.BLOCK or the inherited itemBlock; otherwise it
 * stores the index in Core.ACTIVE_SAMPLE, sets the color picker's brush texture and rotation from
 * BrushLibrary, and sends an analytics event.
 */
using UnityEngine;


public class GUI_Sample : GUI_MENU
{

    
    private float size = 115f;
    private float margin = 10f;
    private float marginY = 36;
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
       
        if (!visible || !Core.EDIT_MODE ) return;

        
        drawBackground();

        drawButtons();

        
    }

    void drawButtons()
    {

        size = Settings.ScaleX(115f);
        margin = Settings.ScaleX(10f);
        marginY = Settings.ScaleX(36f);
        top_margin = Settings.ScaleX(30f);


        int Xnum = 6;
        int Ynum = 7;

        float sizeX = Settings.ScaleX(90f);
        float sizeY = Settings.ScaleX(84f);

        Rect rect = getRect();
        float startX = rect.x;
        float startY = rect.y + Settings.ScaleX(120);



        // Returning before BeginScrollView keeps the scroll view calls paired.
        if (startX > Screen.width || startX < -Screen.width) return;

        // Unscaled content height is (84 + 36) * 7 + 30 = 870, against the 860-high background and
        // a 310-high view.
        scrollViewVector = GUI.BeginScrollView ( new Rect(rect.x, rect.y + top_margin, Screen.width, Settings.ScaleX(310f)), scrollViewVector, new Rect(0, 0, Screen.width - 100, (sizeY + marginY)*Ynum + top_margin) );


        GUI.DrawTexture(new Rect(Settings.ScaleX(64), 0, Settings.ScaleX(640), Settings.ScaleX(860)), IconsLibrary.sampleTexture2d);





        startX = Settings.ScaleX(90f);
        startY = Settings.ScaleX(28f);

        



        for (int i = 0; i < Ynum; i++)
        {


            for (int j = 0; j < Xnum; j++)
            {


                // Columns are spaced by margin and rows by marginY. Unscaled, row 2, column 3
                // starts at x = 90 + 100 * 3 = 390 and y = 28 + 120 * 2 = 268.
                Rect ButtonRect = new Rect(startX + (sizeX + margin)*j , startY + (sizeY + marginY)* i , sizeX, sizeY);





                // Ids run from 0 to 41 row by row; the same id indexes the lock array and the
                // BrushLibrary lookups.
                int id = j + i * Xnum;


                    if (Stars_Settings.SAMPLE [ id ] > 0) {

                        GUI.DrawTexture(ButtonRect, Library.lockIcon);

                        if (GUI.Button(ButtonRect, string.Empty) && !Core.BLOCK) {

                            Advertisement.showAdAfterClick();
                            SoundClass.INSTANCE.playDrop();

                            Stars_Settings.Unlock (Stars_Settings.SAMPLE, id, "SAMPLE");

                        }

                    }
                    else if (GUI.Button (ButtonRect, string.Empty) && !Core.BLOCK && !itemBlock) {

                        Advertisement.showAdAfterClick();

                        SoundClass.INSTANCE.playDrop ();

                        // Unlike the other grids, reselecting the active sample still reapplies
                        // the brush and sends the event.
                        Core.ACTIVE_SAMPLE = id;
                        ColorPixer.setBrushTexture (BrushLibrary.getSample (id), BrushLibrary.getSampleRotation (id));
                        // The event label uses the 0-based id.
                        Plugin.SendEventWithCategory ("Edit", "Basic", "Get Basic: " + id);


                    };





                    //show selected
                if (Core.ACTIVE_SAMPLE == id)
                    GUI.DrawTexture (ButtonRect, Library.selectedIcon);

                                


            }

        }



        GUI.EndScrollView ();


    }




    public void reset() {
        scrollViewVector = Vector2.zero;
    }




}
