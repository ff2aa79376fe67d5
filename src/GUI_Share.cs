/*
 * Draws the "Add to Gallery 3D" button in the edit panel and handles saving the model and sharing
 * screenshots. The button is active only while Core.CHANGED or Core.EDITED is set. A press saves
 * directly in the editor; on iOS and other platforms it first opens a native confirm alert whose
 * Add action calls save3d by name on this object. save3d clears both flags, so the button turns
 * inactive until the model changes again. makeScreen2 starts a two-coroutine chain: wait, capture
 * Screenshot.png, wait again, share for the platform, then slide the drawer back.
 */
using UnityEngine;
using System.Collections;

public class GUI_Share : GUI_MENU
{
    private static bool menuVisible = false;

    public static bool menuIconVisible = true;

    private static bool save3dAvalible = true;

    /// <summary>
    /// Used only in the non-iOS branch of showShare: 1 copies the capture into the photo gallery,
    /// and any other value opens a share dialog.
    /// </summary>
    private static int shareType = 0;

    /// <summary>
    /// Assigned in Start, so it stays null until this component has started.
    /// </summary>
    public static GUI_Share INSTANCE;

    void Start()
    {
        INSTANCE = this;
    }
	
	// Update is called once per frame
	void Update ()
	{
	    // Keeps this panel aligned with the drawer menu as it slides.
	    setXPosition(GUI_Drawer_Menu.getXPos());
	}

    void OnGUI()
    {
        if (!visible || !Core.EDIT_MODE)
            return;

        Rect rect = getRect();

        float y = rect.y + Settings.ScaleX(75);

        drawBackground();

        //Draw Share Button
        if (Core.CHANGED || Core.EDITED)
        {
            // margin is in unscaled units and goes through ScaleX along with the 100-unit button
            // size.
            float margin = 60;

            // The texture is drawn first and an empty button covers the same rect, so the texture
            // is what shows and the button only catches the click.
            GUI.DrawTexture(
                new Rect(rect.x + Screen.width / 2 - Settings.ScaleX(100) / 2, y + Settings.ScaleX(margin),
                    Settings.ScaleX(100), Settings.ScaleX(100)),  Library.gallery3DButtonTexture
                 
                );

            //Save 3d Model
            if (GUI.Button(new Rect(rect.x + Screen.width / 2 - Settings.ScaleX(100) / 2, y + Settings.ScaleX(margin),
                    Settings.ScaleX(100), Settings.ScaleX(100)), string.Empty) && !Core.BLOCK)
            {
                SoundClass.INSTANCE.playDrop();

                if (Application.isEditor)
                {
                    save3d();
                }
                else if (Application.platform == RuntimePlatform.IPhonePlayer)
                {
                    Plugin.SendEventWithCategory("Edit", "Share", "Press Add To Gallery 3D");

                    // The last four arguments name the object and method that receive the cancel
                    // action (cancelPress) and the confirm action (save3d).
                    Plugin.ShowConfirmAlert(
                        "Add to Gallery 3D",
                        "Would you like to add your donut to the gallery?",
                        "Cancel",
                        "Add",
                        gameObject.name,
                        "cancelPress",
                        gameObject.name,
                        "save3d"
                    );
                }
                else
                {
                    // The Android alert calls save3d on this object by name; no method is given
                    // for the other button.
                    AndroidPlugin.showAlert(gameObject.name, "save3d", "Add to Gallery 3D", "Would you like to add your pancake to the gallery?", "Add", "Cancel");
                }

            }
        }
        else
        {
            float margin = 60;

            // A Unity object converts to false when the texture is not assigned, so nothing is
            // drawn then.
            if (Library.gallery3DinactiveButtonTexture)
            {
                GUI.DrawTexture(
                    new Rect(rect.x + Screen.width / 2 - Settings.ScaleX(100) / 2, y + Settings.ScaleX(margin),
                        Settings.ScaleX(100), Settings.ScaleX(100)), Library.gallery3DinactiveButtonTexture
                );
            }
        }

    }

    public void cancelPress()
    {
        Plugin.SendEventWithCategory("Edit", "Share", "Press Cancel \"Add To Gallery 3D\"");
    }

    public void confirmPress()
    {
    }

    public void backToMenu()
    {
        ShareScreen.goToStartMenu();
    }



    /// <summary>
    /// takeScreen waits 0.5 s, the same span passed to showPosition here, so the capture happens
    /// after the drawer has moved and the menu icon is hidden.
    /// </summary>
    public void makeScreen2()
    {
        GUI_Drawer.appIconVisible = true;

        GUI_Drawer.showPosition(0, .5f);

        menuIconVisible = false;

        StartCoroutine(takeScreen());
    }

    IEnumerator takeScreen()
    {

        yield return new WaitForSeconds(.5f);

        // CaptureScreenshot writes the file asynchronously, so showShare waits 2 s before reading
        // it.
        Application.CaptureScreenshot("Screenshot.png");

        StartCoroutine(showShare());
    }

    IEnumerator showShare()
    {

        yield return new WaitForSeconds(2f);

        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            Texture2D tex = GetFiles.getScreenShoot();

            byte[] bytes = tex.EncodeToPNG();

            LSNativeCall.ShowUIActivityVC("Look how cool donut I've made! Get FREE Donut Maker 3D and make donuts now! http://app.example/download"
                                          , bytes, (uint)bytes.Length, 0);
            // The PNG bytes are already in their own array, so the texture can be destroyed right
            // after the native call.
            Destroy(tex);

            tex = null;

        }
        else if (shareType == 1)
        {
            AndroidPlugin.screenToGallery(Application.persistentDataPath + "/", "Screenshot.png");
            AndroidPlugin.showToast("Your egg has been added to the photo gallery");
        }
        else
        {
            AndroidPlugin.showShare("Happy Easter!", "Check out how cool easter egg I've just made. Download Easter Egg 3D Maker right now: http://app.example/download", AndroidPlugin.LAST_SCREEN_DIR_NAME, AndroidPlugin.LAST_SCREEN_FILE_NAME);
        }


        // Slides the drawer to position 3 and calls hideIcon when done, undoing the icon change
        // made in makeScreen2.
        GUI_Drawer.showPosition(3, .5f, "hideIcon", gameObject);

        menuIconVisible = true;
    }

    public void confirmAddToPhotoGallery()
    {
    }

    public void hideIcon()
    {
        GUI_Drawer.appIconVisible = false;
    }

    public static void show()
    {
        save3dAvalible = true;
    }
    public static void hide()
    {
        menuVisible = false;
    }

    /// <summary>
    /// The optional string parameter lets native alert callbacks, which pass a string, call this
    /// method by name.
    /// </summary>
    public void save3d(string m = "")
    {
        // In the editor it only saves; the flags and analytics are left as they are, so the button
        // stays active.
        if (Application.isEditor)
        {
            Gallery.Save();
            return;
        }

        Plugin.SendEventWithCategory("Edit", "Share", "Press Save \"Add To Gallery 3D\"");

        save3dAvalible = false;

        Core.CHANGED = false;

        Core.EDITED = false;

        Gallery.Save();

        AndroidPlugin.showToast("Your cake has been added to the Gallery 3D");

    }
}
