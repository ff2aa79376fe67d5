/*
 * Draws a scrollable 6-by-14 grid of sample buttons over one background texture, but only while
 * the menu is visible and the app is in edit mode. Each cell's id is c + r * 6, and that id
 * indexes Stars_Settings.SAMPLE_2. A positive entry means the cell is locked: it shows a lock icon
 * and a click runs Unlock. Any other entry makes the cell selectable: a click stores the id in
 * Core.ACTIVE_SAMPLE_1 and sets the brush texture and rotation from BrushLibrary. Update advances
 * the scrolling every frame, and reset puts the scroll offset back to zero.
 */
using UnityEngine;

public class GUI_Sample_1 : GUI_MENU
{
    private float size = 115;

    private float margin = 10;

    private float marginY = 36;

    private float top_margin = 30;

    void Start()
    {

    }
	
	// Update is called once per frame
	void Update ()
	{
	    UpdateScroll();
    }

    void OnGUI()
    {
        
        if ( !visible || !Core.EDIT_MODE )
            return;

        drawBackground();
        drawButtons();
    }

    private void drawButtons()
    {
        // Sizes are recomputed on every draw so they follow Settings.ScaleX; the field
        // initializers only hold until the first draw.
        size = Settings.ScaleX(115);
        margin = Settings.ScaleX(10);
        marginY = Settings.ScaleX(36);
        top_margin = Settings.ScaleX(30);

        // Six columns by 14 rows gives 84 cells with ids 0 to 83, so SAMPLE_2 needs at least 84
        // entries for the lookup below.
        int col_cnt = 6;
        int row_cnt = 14;

        float size_x = Settings.ScaleX(90);

        float size_y = Settings.ScaleX(84);

        Rect rect = getRect();

        float x = rect.x;

        float y = rect.y + Settings.ScaleX(120);

        // Skips all drawing once the panel has slid more than one screen width off either side,
        // before BeginScrollView, so no scroll view is left open.
        if (x > Screen.width || x < -Screen.width)
        {
            return;
        }

        // The view is Screen.width wide and ScaleX(310) tall. The content height is (size_y +
        // marginY) * 14 + top_margin; with a scale of 1 that is (84 + 36) * 14 + 30 = 1710, so the
        // grid scrolls vertically.
        scrollViewVector = GUI.BeginScrollView(
            new Rect(rect.x, rect.y + top_margin,
                Screen.width, Settings.ScaleX(310)), scrollViewVector,
            new Rect(0, 0, Screen.width - 100, (size_y + marginY) * row_cnt + top_margin)
            );

        GUI.DrawTexture(
            new Rect(Settings.ScaleX(64), 0, Settings.ScaleX(640), Settings.ScaleX(1700)),
            IconsLibrary.sample1Texture2d
        );

        // Inside the scroll view, coordinates are relative to the content rect, so the grid origin
        // becomes a fixed local offset instead of the panel position.
        x = Settings.ScaleX(90);

        y = Settings.ScaleX(28);

        int id;

        for (int r = 0; r < row_cnt; r++)
        {
            for (int c = 0; c < col_cnt; c++)
            {

                // At a scale of 1, the cell at c = 2, r = 1 starts at x = 90 + (90 + 10) * 2 = 290
                // and y = 28 + (84 + 36) * 1 = 148.
                Rect tempRect = new Rect(
                    x + (size_x + margin) * c,
                    y + (size_y + marginY) * r,
                    size_x, size_y
                );

                id = c + r * col_cnt;

                // A locked cell still gets a button; its click is gated only by Core.BLOCK, not by
                // itemBlock.
                if (Stars_Settings.SAMPLE_2[id] > 0)
                {
                    //BLOCKED
                    GUI.DrawTexture(tempRect, Library.lockIcon);
                    if (GUI.Button(tempRect, string.Empty) && !Core.BLOCK)
                    {
                        // unlock
                        Advertisement.showAdAfterClick();
                        SoundClass.INSTANCE.playDrop();
                        Stars_Settings.Unlock(Stars_Settings.SAMPLE_2, id, "SAMPLE_2");
                    }

                }
                else
                {
                    //ALL FREE
                    if (GUI.Button(tempRect, string.Empty) && !Core.BLOCK && !itemBlock)
                    {
                        Advertisement.showAdAfterClick();
                        SoundClass.INSTANCE.playDrop();
                        // The highlight check further down runs in the same pass, so the new
                        // selection is marked in this same frame.
                        Core.ACTIVE_SAMPLE_1 = id;

                        ColorPixer.setBrushTexture(
                            BrushLibrary.getSample2(id),
                            BrushLibrary.getSampleRotation2(id)
                            );


                        Plugin.SendEventWithCategory("Edit", "Fine", "Get Fine: " + id);
                    }
                }


                //Active
                if (Core.ACTIVE_SAMPLE_1 == id)
                {
                    GUI.DrawTexture(tempRect, Library.selectedIcon);
                }
            }
        }


        GUI.EndScrollView();
    }

    public void reset()
    {
        scrollViewVector = Vector2.zero;
    }
}
