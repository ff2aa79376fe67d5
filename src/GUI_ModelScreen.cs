/*
 * Draws the model selection screen. Two invisible buttons over button textures pick model 1 or 2,
 * a right arrow opens the color screen, and a title is centered near the top.
 */
using UnityEngine;

public class GUI_ModelScreen : MonoBehaviour
{

    public Texture2D buttonTexture;
    public Texture2D leftTexture;
    public Texture2D rightTexture;

    public Texture2D titleTexture;

    static bool visible = true;
    public static GUI_ModelScreen INSTANCE;
    void Start()
    {
        INSTANCE = this;
    }


    // Update is called once per frame
    void Update()
    {

    }


    void OnGUI()
    {
        if (!visible)
            return;

        // Clearing these backgrounds changes the current GUI.skin, which any other OnGUI code
        // using the same skin also sees.
        GUI.skin.button.normal.background = null;
        GUI.skin.button.focused.background = null;
        GUI.skin.button.hover.background = null;
        GUI.skin.button.active.background = null;

        float posY = GUI_Drawer.getYPos() + 90;

        GUI.DrawTexture(new Rect(Screen.width / 2 - 94, posY, 64, 64), Library.getButtonTexture());
        GUI.DrawTexture(new Rect(Screen.width / 2 + 30, posY, 64, 64), Library.getButtonTexture());

        if (GUI.Button(new Rect(Screen.width / 2 - 94, posY, 64, 64), ""))
            ModelScreen.selectModel(1);


        if (GUI.Button(new Rect(Screen.width / 2 + 30, posY, 64, 64), ""))
            ModelScreen.selectModel(2);


        GUI.DrawTexture(new Rect(Screen.width - 64 - 10, posY, 64, 64), rightTexture);

        if (GUI.Button(new Rect(Screen.width - 64 - 10, posY, 64, 64), ""))
            ModelScreen.showColorScreen();

        float width = titleTexture.width;

        // A title wider than the screen is drawn at 80% of its width, with a height of half that
        // width: a 1200-wide texture becomes 960 by 480.
        if (width > Screen.width)
            width = titleTexture.width * 0.8f;

        GUI.DrawTexture(new Rect((Screen.width - width) / 2, 50, width, 256 * width / 512), titleTexture);
    }


    public static void show()
    {
        visible = true;
    }

    public static void hide()
    {
        visible = false;
    }
}
