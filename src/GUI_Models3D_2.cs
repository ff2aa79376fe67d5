/*
 * Draws a scrollable 4-by-5 grid of choices for the second 3D model slot in edit mode, over its
 * own background picture. Update advances the inherited scroll, and OnGUI draws the background and
 * then the grid. Cells whose Stars_Settings.MODEL3D_2_COLOR entry is above zero show a lock and
 * call Unlock when clicked. An open cell click stores the index in Core.ACTIVE_MODEL3D_2 and
 * passes both slot indices to Models3D.show_model.
 */
using UnityEngine;


public class GUI_Models3D_2 : GUI_MENU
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

        size = Settings.ScaleX(135f);
        // With a zero margin, neighbouring cells touch and the row pitch equals sizeY.
        margin = Settings.ScaleX(0f);
        top_margin = Settings.ScaleX(30f);

        int Xnum = 4;
        int Ynum = 5;

        float sizeX = Settings.ScaleX(150f);
        float sizeY = Settings.ScaleX(140f);

        Rect rect = getRect();
        float startX = rect.x;
        float startY = rect.y + Settings.ScaleX(120);



        // The return comes before BeginScrollView, so the scroll view is never opened without
        // being closed.
        if (startX > Screen.width || startX < -Screen.width) return;

        // Unscaled content height is 140 * 5 + 30 + 30 = 760, which covers the 756-high background
        // inside a 320-high view.
        scrollViewVector = GUI.BeginScrollView ( new Rect(rect.x, rect.y + top_margin, Screen.width, Settings.ScaleX(320f)), scrollViewVector, new Rect(0, 0, Screen.width - 100, (sizeY + margin)*Ynum + top_margin + Settings.ScaleX(30f)) );


        startX = Settings.ScaleX(64f);
        startY = 0;

        GUI.DrawTexture(new Rect(startX, 0, Settings.ScaleX(640f), Settings.ScaleX(756f)), IconsLibrary.model3D_2_Texture2d);



        for (int i = 0; i < Ynum; i++)
        {


            for (int j = 0; j < Xnum; j++)
            {

               
                Rect ButtonRect = new Rect(startX + (sizeX + margin)*j , margin + startY + (sizeY + margin)* i, sizeX, sizeY);

               

                // Ids run from 0 to 19 row by row; for example, row 3, column 1 is 1 + 3 * 4 = 13.
                int id = j + i * Xnum;
                


                    if (Stars_Settings.MODEL3D_2_COLOR[id] > 0)
                    {

                        GUI.DrawTexture(ButtonRect, Library.lockIcon);

                        // Unlocking checks only Core.BLOCK and uses the same id as the selection.
                        if (GUI.Button(ButtonRect, string.Empty) && !Core.BLOCK)
                        {

                            Advertisement.showAdAfterClick();
                            SoundClass.INSTANCE.playDrop();

                            Stars_Settings.Unlock(Stars_Settings.MODEL3D_2_COLOR, id, "MODEL3D_2_COLOR");

                        }

                    }
                    else if (GUI.Button(ButtonRect, string.Empty) && !Core.BLOCK )
                    {

                        Advertisement.showAdAfterClick();
                        SoundClass.INSTANCE.playDrop();



                        if ( Core.ACTIVE_MODEL3D_2 != j + i*Xnum ) {

                            Core.ACTIVE_MODEL3D_2 = j + i*Xnum;
                            // ACTIVE_MODEL3D_1 is passed unchanged, so the first slot stays as
                            // chosen in the other grid.
                            Models3D.show_model( Core.ACTIVE_MODEL3D_1,   Core.ACTIVE_MODEL3D_2);

                        };


                    }


                    //show selected
                    if (Core.ACTIVE_MODEL3D_2 == j + i*Xnum)
                        GUI.DrawTexture(ButtonRect, Library.selectedIcon);



            }

        }
        

        GUI.EndScrollView ();



    }

    public void reset() {
        scrollViewVector = Vector2.zero;
    }




}
