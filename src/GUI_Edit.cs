/*
 * Draws the three-icon menu shown while a model is being edited, and routes its confirmations back
 * into this component. The static visible flag, set by show and hide, gates OnGUI together with
 * GUI_Share.menuIconVisible, and drawMenu places each icon through getMenuRect. Leaving edit mode
 * and clearing decorations ask for confirmation first. On iPhone, the native alert calls this
 * GameObject's methods back by name; the AndroidDialog path instead fires a complete event,
 * handled by backToStartMenuFromEdit or resetTexture. setEditType moves the shared drawer
 * according to a color id.
 */
using UnityEngine;
using UnionAssets.FLE;

public class GUI_Edit : MonoBehaviour
{

    public static GUI_Edit INSTANCE;
    void Start()
    {
        // INSTANCE stays null until Unity runs Start on this component.
        INSTANCE = this;
    }


    static bool visible = false;


    void Update()
    {
    }

    void OnGUI()
    {
        if (!visible)
            return;

        if (!GUI_Share.menuIconVisible)
            return;


        drawMenu();

        return;

    }

    void drawMenu()
    {

        GUI.DrawTexture(getMenuRect(0), Library.menuTexture);
        // An empty-text GUI.Button laid over the texture just drawn makes that texture the hit
        // area; every icon in these menus uses the same pattern.
        if (GUI.Button(getMenuRect(0), ""))
        {
            Core.SUBMENU_VISIBLE = false;
            SoundClass.INSTANCE.playDrop();

            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                // The last four arguments are the GameObject and method names the alert messages
                // for each choice, so renaming a receiver such as cancelPress breaks that
                // callback.
                Plugin.ShowConfirmAlert("Back to the main menu", "If you leave edit mode, your work will be lost. Are you sure to proceed?", "Cancel", "Leave", gameObject.name, "cancelPress", gameObject.name, "backToStartMenu");

            }
            else if (Application.platform == RuntimePlatform.Android)
            {

                AndroidDialog dialog = AndroidDialog.Create(gameObject.name, "backToStartMenuFromEdit", "Back to the main menu", "Are you sure?", "Leave", "Cancel");
                dialog.addEventListener("complete", backToStartMenuFromEdit);

            }
            else
                GUI_StartScreen.backToStartMenu();



        }


        // The icon follows Library.sound as read on each OnGUI pass; a tap only calls stopMenu or
        // playMenu on SoundClass.
        if (Library.sound)
        {
            GUI.DrawTexture(getMenuRect(1), Library.soundOnButtonTexture);

            if (GUI.Button(getMenuRect(1), ""))
            {
                SoundClass.INSTANCE.playDrop();
                SoundClass.INSTANCE.stopMenu();
            }
        }
        else
        {
            GUI.DrawTexture(getMenuRect(1), Library.soundOffButtonTexture);
            if (GUI.Button(getMenuRect(1), ""))
            {
                SoundClass.INSTANCE.playDrop();
                SoundClass.INSTANCE.playMenu();
            }
        }

        GUI.DrawTexture(getMenuRect(2), Library.getButtonTexture());
        if (GUI.Button(getMenuRect(2), ""))
        {
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                Plugin.ShowConfirmAlert("Clear all decorations", "Are you sure you want to clear all decorations?", "Cancel", "Clear", gameObject.name, "cancelPress", gameObject.name, "resetTextureFast");
            }
            else
            {
                // Every platform other than iPhone goes through AndroidDialog here, whereas the
                // back icon above calls backToStartMenu directly on platforms other than iPhone
                // and Android.
                AndroidDialog dialog = AndroidDialog.Create(gameObject.name, "resetTexture", "Clear all decorations", "Are you sure you want to clear all decorations?", "Clear", "Cancel");
                dialog.addEventListener("complete", resetTexture);
            }


        }


    }

    /// <summary>
    /// Ids 1 and 2 sit in the top-right corner, with id 2 at the edge, and any other id stacks down
    /// the left side. With Screen.width 1024, menuIconSize 100 and adHeight 0, id 1 gives x 804 and
    /// id 2 gives x 914, both at y 10, while id 0 gives (10, 10).
    /// </summary>
    public Rect getMenuRect(int id)
    {
        if (id == 1)
            return new Rect(Screen.width - Core.menuIconSize * 2 - 20, 10 + Core.adHeight, Core.menuIconSize, Core.menuIconSize);

        if (id == 2)
            return new Rect(Screen.width - Core.menuIconSize - 10, 10 + Core.adHeight, Core.menuIconSize, Core.menuIconSize);


        return new Rect(10, 10 + (Core.menuIconSize + 10) * id + Core.adHeight, Core.menuIconSize, Core.menuIconSize);
    }

    /// <summary>
    /// Removes itself from the dialog before reading the result, so each dialog triggers it at most
    /// once; only a YES result returns to the start menu.
    /// </summary>
    void backToStartMenuFromEdit(CEvent e)
    {

        (e.dispatcher as AndroidDialog).removeEventListener("complete", backToStartMenuFromEdit);
        AndroidDialogResult result = (AndroidDialogResult)e.data;
        if (result == AndroidDialogResult.YES)
        {
            GUI_StartScreen.backToStartMenu();
        }


    }

    void resetTexture(CEvent e)
    {

        (e.dispatcher as AndroidDialog).removeEventListener("complete", resetTexture);
        AndroidDialogResult result = (AndroidDialogResult)e.data;
        if (result == AndroidDialogResult.YES)
        {
            ColorPixer.resetTexture();
        }

    }

    /// <summary>
    /// Named in the iPhone clear alert only for the Clear choice, so it resets without checking a
    /// result.
    /// </summary>
    public void resetTextureFast()
    {
        ColorPixer.resetTexture();
    }


    /// <summary>
    /// Named as the Cancel callback in the native alerts; it does nothing.
    /// </summary>
    public void cancelPress()
    {

    }

    void backToColor()
    {
        ColorPixer.showColorScreen();
    }

    void showShare()
    {
        GUI_Drawer.showPosition(0, 0.5f, "goToShare", gameObject, 0);
    }

    void goToShare()
    {
        ColorPixer.hide();
        ShareScreen.ShowScreen();
    }

    /// <summary>
    /// Color ids 2 and 3 move the drawer to position 1; every other id moves it to position 3.
    /// </summary>
    public static void setEditType(int colorId)
    {
        if (colorId == 3 || colorId == 2)
        {
            GUI_Drawer.showPosition(1, 0.5f, "", null, 0);
        }
        else
        {
            GUI_Drawer.showPosition(3, 0.5f, "", null, 0);
        }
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
