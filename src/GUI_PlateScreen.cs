/*
 * Shows an overlay of three plate texture icons, two arrows and a title image while the static
 * visible flag is set. Icon clicks pass 1, 2 or 3 to PlateScreen.selectTexture. The left arrow
 * calls PlateScreen.showColorScreen, and the right arrow opens the color picker and then hides
 * this overlay.
 */
using UnityEngine;


public class GUI_PlateScreen : MonoBehaviour
{

    public Texture2D buttonTexture;
    public Texture2D leftTexture;
    public Texture2D rightTexture;

    public Texture2D titleTexture;

    public Texture2D icon1;
    public Texture2D icon2;
    public Texture2D icon3;

    /// <summary>
    /// Because the flag is static, show and hide affect every instance at once.
    /// </summary>
    private static bool visible = false;

    void Start()
    {
    }

    void Update()
    {

    }

    void OnGUI()
    {
        if (!visible) return;
       
        float yPos = GUI_Drawer.getYPos() + 100f;
        // The three 64-pixel icons sit side by side at offsets -96, -32 and +32 from the screen
        // center.
        GUI.DrawTexture(new Rect(Screen.width / 2 - 64 - 32, yPos, 64, 64), icon1);
        GUI.DrawTexture(new Rect(Screen.width / 2 - 32, yPos, 64, 64), icon2);
        GUI.DrawTexture(new Rect(Screen.width / 2 + 32, yPos, 64, 64), icon3);

        // Each button uses the same rect as the icon drawn before it, with an empty label, so the
        // icon is the visible face.
        if (GUI.Button(new Rect(Screen.width / 2 - 64 - 32, yPos, 64, 64), string.Empty))
        {
            PlateScreen.selectTexture(1);
        }

        if (GUI.Button(new Rect(Screen.width / 2 - 32, yPos, 64, 64), string.Empty))
        {
            PlateScreen.selectTexture(2);
        }

        if (GUI.Button(new Rect(Screen.width / 2 + 32, yPos, 64, 64), string.Empty))
        {
            PlateScreen.selectTexture(3);
        }
     
        //стрелка влево
        GUI.DrawTexture(new Rect(10, yPos, 64, 64), leftTexture);
        if ( GUI.Button(new Rect(10, yPos, 64, 64), string.Empty))
        {
            PlateScreen.showColorScreen();
        }



        //стрелка вправо
        GUI.DrawTexture(new Rect(Screen.width - 64 - 10, yPos, 64, 64), rightTexture);
        if (GUI.Button(new Rect(Screen.width - 64 - 10, yPos, 64, 64), string.Empty))
        {
            ColorPixer.showColorPixer();
            hide();
        }




        // плата
        // это раб загрузка надписи в прозрачной области
        float titleWidth = titleTexture.width;
        // A title wider than the screen is drawn at 80 percent of its own width. The height stays
        // half the width, so a width of 600 gives a height of 300.
        if ( titleWidth > Screen.width) {
            titleWidth = titleTexture.width * 0.8f;
        }
        GUI.DrawTexture(new Rect( (Screen.width - titleWidth)/2, 50, titleWidth, 256*titleWidth/512), titleTexture);



    }
    

    public static void show() {
        visible = true;        
    }

    public static void hide() {
        visible = false;
    }


}
