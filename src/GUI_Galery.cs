/*
 * Draws the gallery viewer: a drawer background, previous and next arrows, share and delete
 * buttons, and a collapsible options menu, shown only while _visible is set and edit mode is off.
 * Arrow presses step Galery through its images and raise the static ACTIVE flag, after which
 * further arrow presses do nothing. A share press runs makeScreen, then the takeScreen and
 * showShare coroutines in turn. That sequence hides the menu, moves the drawer, captures the
 * screen, waits, hands the file to the platform, and finally restores the menu through the
 * hideIcon callback.
 */
using UnityEngine;
using System.Collections;


public class GUI_Galery : MonoBehaviour
{


    static bool _visible = false;
    static bool menuVisible = false;


    static bool menuIconVisible = true;
    static bool save3dAvalible = true;

    void Start()
    {
        // INSTANCE stays null until this component's Start has run.
        INSTANCE = this;
    }




    /// <summary>
    /// Set by makeScreen and cleared by hideIcon; while it is true drawMenu draws nothing, so the
    /// options icons stay out of the capture.
    /// </summary>
    bool menuHide = false;
    void Update()
    {
        if (!_visible)
            return;
    }

    void OnGUI()
    {

        if (!_visible)
            return;

        if (Core.EDIT_MODE)
            return;

        // A depth of 100 puts this layer behind OnGUI layers that use a lower depth.
        GUI.depth = 100;


        Rect rect = new Rect(0, GUI_Drawer.getYPos(), 0, 0);


        Rect original = Library.getDrawerRect();
        // Centers the drawer texture horizontally even when it is wider than the screen: a
        // 1200-wide texture on a 1024-wide screen gets x = -88. It also starts 20 pixels above the
        // drawer position.
        original.x = rect.x - (original.width - Screen.width) / 2;
        original.y = rect.y - 20;
        GUI.DrawTexture(original, Library.getDrawerTexture());



        drawMenu();


        // On non-retina devices the arrows sit closer to the drawer top, 20 scaled units instead
        // of 25.
        float yPos = (GUI_Drawer.getYPos() + Settings.ScaleX(25));
        if (!Core.RETINA_DETECT)
            yPos = (GUI_Drawer.getYPos() + Settings.ScaleX(20));

        // Previous is drawn only past the first image and next only before the last; with 5 images
        // and activeImageId 4, only previous appears.
        if (Galery.activeImageId > 0)
        {
            GUI.DrawTexture(new Rect(10, yPos + Settings.ScaleX(50), Settings.ScaleX(100), Settings.ScaleX(100)), Library.iconPreviousTexture);
            // GUI.Button is evaluated before the ACTIVE check, so it still consumes a click while
            // ACTIVE is set; this class never clears ACTIVE.
            if (GUI.Button(new Rect(10, yPos + Settings.ScaleX(50), Settings.ScaleX(100), Settings.ScaleX(100)), "") && !ACTIVE)
            {
                SoundClass.INSTANCE.playDrop();
                Galery.INSTANCE.showPrew();

                ACTIVE = true;
            }
        }

        if (Galery.activeImageId < GetFiles.galleryImageCount - 1)
        {
            GUI.DrawTexture(new Rect(Screen.width - Settings.ScaleX(110), yPos + Settings.ScaleX(50), Settings.ScaleX(100), Settings.ScaleX(100)), Library.iconNextTexture);
            if (GUI.Button(new Rect(Screen.width - Settings.ScaleX(110), yPos + Settings.ScaleX(50), Settings.ScaleX(100), Settings.ScaleX(100)), "") && !ACTIVE)
            {
                SoundClass.INSTANCE.playDrop();
                Galery.INSTANCE.showNext();
                ACTIVE = true;
            }

        }

        yPos = (GUI_Drawer.getYPos() + Settings.ScaleX(20));
        if (!Core.RETINA_DETECT)
            yPos = (GUI_Drawer.getYPos() + Settings.ScaleX(15));


        // The screenshot button adds its offset to the screen center and the others subtract
        // theirs. With ScaleX returning its input on a 1024-wide screen, the buttons land at x
        // 262, 462 and 662, and delete sits under the 462 button, 110 units lower.
        DrawTwitter(250, yPos - Settings.ScaleX(55));
        DrawFacebook(50, yPos - Settings.ScaleX(55));
        DrawScreenShot(150, yPos - Settings.ScaleX(55));
        DrawDelete(50, yPos - Settings.ScaleX(55));



    }


    void DrawTwitter(float px, float py)
    {
        GUI.DrawTexture(new Rect(Screen.width / 2 - Settings.ScaleX(px), py, Settings.ScaleX(100), Settings.ScaleX(100)), Library.twitterButtonTexture);
        if (GUI.Button(new Rect(Screen.width / 2 - Settings.ScaleX(px), py, Settings.ScaleX(100), Settings.ScaleX(100)), ""))
        {
            // shareType 0 asks for a share sheet and 1 for a save to the photo gallery; showShare
            // reads it only on the non-iPhone path.
            shareType = 0;
            SoundClass.INSTANCE.playDrop();

            makeScreen();
        }

    }

    void DrawFacebook(float px, float py)
    {
        GUI.DrawTexture(new Rect(Screen.width / 2 - Settings.ScaleX(px), py, Settings.ScaleX(100), Settings.ScaleX(100)), Library.facebookButtonTexture);
        if (GUI.Button(new Rect(Screen.width / 2 - Settings.ScaleX(px), py, Settings.ScaleX(100), Settings.ScaleX(100)), ""))
        {
            shareType = 0;
            SoundClass.INSTANCE.playDrop();
            makeScreen();
        }
    }

    void DrawScreenShot(float px, float py)
    {
        GUI.DrawTexture(new Rect(Screen.width / 2 + Settings.ScaleX(px), py, Settings.ScaleX(100), Settings.ScaleX(100)), Library.screenshotButtonTexture);
        if (GUI.Button(new Rect(Screen.width / 2 + Settings.ScaleX(px), py, Settings.ScaleX(100), Settings.ScaleX(100)), ""))
        {
            shareType = 1;
            SoundClass.INSTANCE.playDrop();
            makeScreen();
        }
    }

    void DrawDelete(float px, float py)
    {
        GUI.DrawTexture(new Rect(Screen.width / 2 - Settings.ScaleX(px), py + Settings.ScaleX(110), Settings.ScaleX(100), Settings.ScaleX(100)), Library.trashTexture);
        if (GUI.Button(new Rect(Screen.width / 2 - Settings.ScaleX(px), py + Settings.ScaleX(110), Settings.ScaleX(100), Settings.ScaleX(100)), ""))
        {
            SoundClass.INSTANCE.playDrop();

            // On iPhone the native alert messages removeImage on Delete; other platforms use
            // AndroidPlugin.showAlert with the same callback name.
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                Plugin.ShowConfirmAlert("Delete from Gallery 3D", "Are you sure you want to delete your donut from the gallery?", "Cancel", "Delete", gameObject.name, "cancelPress", gameObject.name, "removeImage");
            }
            else
                AndroidPlugin.showAlert(gameObject.name, "removeImage", "Delete from Gallery 3D", "Are you sure you want to delete your pancake from the gallery?", "Delete", "Cancel");

        }
    }



    void drawMenu()
    {
        if (menuHide)
            return;



        if (!Core.SUBMENU_VISIBLE)
        {
            GUI.DrawTexture(getMenuRect(0), Library.optionsTexture);
            // The options icon flips Core.SUBMENU_VISIBLE, a flag shared with other screens; while
            // it is open, the back and sound icons stack below it.
            if (GUI.Button(getMenuRect(0), ""))
            {
                SoundClass.INSTANCE.playDrop();
                Core.SUBMENU_VISIBLE = !Core.SUBMENU_VISIBLE;
            }
        }
        else
        {
            GUI.DrawTexture(getMenuRect(0), Library.optionsOffTexture);
            if (GUI.Button(getMenuRect(0), ""))
            {
                SoundClass.INSTANCE.playDrop();

                Core.SUBMENU_VISIBLE = !Core.SUBMENU_VISIBLE;
            }

            GUI.DrawTexture(getMenuRect(1), Library.menuTexture);
            if (GUI.Button(getMenuRect(1), ""))
            {
                Core.SUBMENU_VISIBLE = false;
                SoundClass.INSTANCE.playDrop();
                GUI_StartScreen.backToStartMenu();

            }


            if (Library.sound)
            {
                GUI.DrawTexture(getMenuRect(2), Library.soundOnButtonTexture);

                if (GUI.Button(getMenuRect(2), ""))
                {
                    SoundClass.INSTANCE.playDrop();
                    SoundClass.INSTANCE.stopMenu();
                }
            }
            else
            {
                GUI.DrawTexture(getMenuRect(2), Library.soundOffButtonTexture);
                if (GUI.Button(getMenuRect(2), ""))
                {
                    SoundClass.INSTANCE.playDrop();
                    SoundClass.INSTANCE.playMenu();
                }
            }
        }

    }



    /// <summary>
    /// Stacks icons down the left edge: with menuIconSize 100 and adHeight 0, ids 0, 1 and 2 land
    /// at y 10, 120 and 230.
    /// </summary>
    public Rect getMenuRect(int id)
    {
        return new Rect(10, 10 + (Core.menuIconSize + 10) * id + Core.adHeight, Core.menuIconSize, Core.menuIconSize);
    }
    public void backToStartMenu()
    {
        GUI_StartScreen.backToStartMenu();
    }



    public void cancelPress()
    {
    }

    /// <summary>
    /// Raises ACTIVE before asking Galery to remove the image, so the arrows stay inert around the
    /// removal.
    /// </summary>
    public void removeImage()
    {
        ACTIVE = true;

        Galery.INSTANCE.removeImage();

    }

    /// <summary>
    /// Moves the drawer to position 0 with the app icon shown; takeScreen then waits 0.5 seconds,
    /// the same value passed to showPosition, before capturing.
    /// </summary>
    public void makeScreen()
    {
        menuHide = true;

        GUI_Drawer.appIconVisible = true;
        GUI_Drawer.showPosition(0, 0.5f);


        menuIconVisible = false;

        StartCoroutine(takeScreen());
    }

    IEnumerator takeScreen()
    {
        yield return new WaitForSeconds(0.5f);

        // On mobile a relative file name is written under Application.persistentDataPath, which is
        // where the Android calls below look for it.
        Application.CaptureScreenshot("Screenshot.png");

        StartCoroutine(showShare());
    }

    IEnumerator showShare()
    {
        // The 2-second wait gives the capture time to reach disk before the file is read.
        yield return new WaitForSeconds(2);



        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {

            Texture2D screenShoot = GetFiles.getScreenShoot();
            // The texture is turned into PNG bytes for the native share sheet and destroyed right
            // after, since Unity does not free a Texture2D by itself.
            byte[] bytes = screenShoot.EncodeToPNG();

            LSNativeCall.ShowUIActivityVC("Look how cool donut I've made! Get FREE Donut Maker 3D and make donuts now! http://app.example/get", bytes, (uint)bytes.Length, 0);
            Destroy(screenShoot);
            screenShoot = null;
        }
        else
        {
            if (shareType == 1)
            {
                AndroidPlugin.screenToGallery(Application.persistentDataPath + "/", "Screenshot.png");
                AndroidPlugin.showToast("Your egg has been added to the photo gallery");
            }
            else
                AndroidPlugin.showShare("Happy Easter!", "Check out how cool easter egg I've just made. Download Easter Egg 3D Maker right now: http://app.example/get", Application.persistentDataPath + "/", "Screenshot.png");
        }

        // Moves the drawer to position 2 and names hideIcon as the callback; hideIcon hides the
        // app icon and clears menuHide, which brings the options menu back.
        GUI_Drawer.showPosition(2, 0.5f, "hideIcon", gameObject, 0);
        menuIconVisible = true;

    }

    public void hideIcon()
    {
        GUI_Drawer.appIconVisible = false;

        menuHide = false;
    }

    public void deleteEgg()
    {
    }


    static int shareType = 0; //0 - facebook 		1- screenshot
    public static bool ACTIVE = false;
    public static GUI_Galery INSTANCE;

    public static void show()
    {
        _visible = true;

        Plugin.SendView("Gallery");
    }

    public static void hide()
    {
        _visible = false;

        menuVisible = false;
    }


}
