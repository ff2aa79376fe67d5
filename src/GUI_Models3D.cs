/*
 * Draws a scrollable 4-by-2 grid of choices for the first 3D model slot in edit mode, over a
 * background picture. Each frame, Update advances the inherited scroll, and OnGUI draws the
 * background and then the grid. A cell whose entry in Stars_Settings.MODEL3D_COLOR is above zero
 * shows a lock, and clicking it calls Unlock. A click on an open cell stores that cell's index in
 * Core.ACTIVE_MODEL3D_1 and asks Models3D to show both active slots together.
 */
using UnityEngine;


public class GUI_Models3D : GUI_MENU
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

        // Layout values go through Settings.ScaleX on every draw, so the grid follows the current
        // screen scale.
        size = Settings.ScaleX(135f);
        margin = Settings.ScaleX(10f);
        top_margin = Settings.ScaleX(30f);

        int Xnum = 4;
        int Ynum = 2;

        float sizeX = Settings.ScaleX(150f);
        float sizeY = Settings.ScaleX(140f);

        Rect rect = getRect();
        float startX = rect.x;
        float startY = rect.y + Settings.ScaleX(120);



        // This return comes before BeginScrollView, so no EndScrollView is left unmatched while
        // the panel is slid more than a screen width away.
        if (startX > Screen.width || startX < -Screen.width) return;

        // The scroll content height is the row pitch times the row count: unscaled, (140 + 10) * 2
        // = 300, against a 310-high view.
        scrollViewVector = GUI.BeginScrollView ( new Rect(rect.x, rect.y + top_margin, Screen.width, Settings.ScaleX(310f)), scrollViewVector, new Rect(0, 0, Screen.width - 100, (sizeY + margin)*Ynum) );


        startX = Settings.ScaleX(64f);
        startY = 0;

        GUI.DrawTexture(new Rect(startX, 0, Settings.ScaleX(640f), Settings.ScaleX(315f)), IconsLibrary.model3D_1_Texture2d);



        for (int i = 0; i < Ynum; i++)
        {


            for (int j = 0; j < Xnum; j++)
            {

               
                // Unscaled example: column 2, row 1 gives x = 64 + 160 * 2 = 384 and y = 10 + 150
                // = 160.
                Rect ButtonRect = new Rect(startX + (sizeX + margin)*j , margin + startY + (sizeY + margin)* i, sizeX, sizeY);

               

                    // Cells are numbered row by row, so row 1, column 2 is id 6. Ids run from 0 to
                    // 7 and index the lock array.
                    int id = j + i * Xnum;

                    if (Stars_Settings.MODEL3D_COLOR[id] > 0)
                    {

                        GUI.DrawTexture(ButtonRect, Library.lockIcon);

                        // GUI.Button is evaluated before the block flag, so the button is still
                        // handled while blocked and only its action is skipped.
                        if (GUI.Button(ButtonRect, string.Empty) && !Core.BLOCK)
                        {

                            Advertisement.showAdAfterClick();
                            SoundClass.INSTANCE.playDrop();

                            Stars_Settings.Unlock(Stars_Settings.MODEL3D_COLOR, id, "MODEL3D_COLOR");

                        }

                    }
                    else if (GUI.Button(ButtonRect, string.Empty) && !Core.BLOCK )
                    {

                        Advertisement.showAdAfterClick();
                        SoundClass.INSTANCE.playDrop();

                        // Reselecting the active cell still runs the ad hook and the sound but
                        // does not rebuild the model.
                        if ( Core.ACTIVE_MODEL3D_1 != j + i*Xnum ) {

                            Core.ACTIVE_MODEL3D_1 = j + i*Xnum;
                            Models3D.show_model( Core.ACTIVE_MODEL3D_1,   Core.ACTIVE_MODEL3D_2);

                        };


                    }




                    //show selected
                    if (Core.ACTIVE_MODEL3D_1 == j + i*Xnum)
                        GUI.DrawTexture(ButtonRect, Library.selectedIcon);



            }

        }
        

        GUI.EndScrollView ();



    }

    public void reset() {
        scrollViewVector = Vector2.zero;
    }




}
