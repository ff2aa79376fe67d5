/*
 * Runs the start menu: three invisible buttons sit over 3D scene objects (gallery, radio, make),
 * placed by projecting those objects' world positions to screen space. Opening "make" or the
 * gallery slides GUI_Drawer and names a completion method (showMakeComplete, showGaleryComplete)
 * that finishes the mode switch. backToStartMenu picks hideEdit or hideGallery from
 * Core.EDIT_MODE, and each of those hands off to a completion method that restores the start
 * state. _visible gates drawing, Core.galleryButtonBlock stops repeated gallery presses, and the
 * static entry points need INSTANCE, which is set in Start.
 */
using UnityEngine;
using System.Collections;

public class GUI_StartScreen : MonoBehaviour
{

    /// <summary>
    /// Cleared in the completion methods that enter edit or gallery mode, and set again when
    /// returning to the menu.
    /// </summary>
    private bool _visible = true;

    //MAKE MODEL
    public Transform model_object;

    //GALLERY
    public Transform picture_object;

    public Transform radio_object;


    public static GUI_StartScreen INSTANCE;
    public GameObject donutModel;
    public GameObject donutObject;

    void Start()
    {
        INSTANCE = this;

        Plugin.SendView("Start Menu");
    }

    // Update is called once per frame
    void Update()
    {
        if (!_visible)
        {
            return;
        }
    }

    void OnGUI()
    {

        if (!_visible)
        {
            return;
        }

        //Gallary

        GUI.skin.button.normal.background = null;
        // These edits change the current skin's shared style objects, so other GUI code drawing
        // with the same skin also loses button backgrounds and the vertical scrollbar.
        GUI.skin.button.focused.background = null;
        GUI.skin.button.hover.background = null;
        GUI.skin.button.active.background = null;

        GUI.skin.verticalScrollbar.normal.background = null;
        GUI.skin.verticalScrollbar.hover.background = null;
        GUI.skin.verticalScrollbarThumb.normal.background = null;

        GUI.skin.verticalScrollbar.fixedWidth = 0;

        // WorldToScreenPoint measures y from the bottom of the screen while GUI rects measure from
        // the top, hence Screen.height - pos.y below.
        Vector3 pos = camera.WorldToScreenPoint(picture_object.position);

      

        // A 190-by-190 rect (before GetXPosition scaling) centered on the projected point, offset
        // 95 in each direction.
        if (GUI.Button(new Rect(
                pos.x - Settings.GetXPosition(95),
                Screen.height - pos.y - Settings.GetXPosition(95), 
                Settings.GetXPosition(190), Settings.GetXPosition(190)

            ), string.Empty) &&
            !Core.galleryButtonBlock
            )
        {
            // Set before showGalery so later clicks are ignored until showGaleryComplete or the
            // empty-gallery branch clears it.
            Core.galleryButtonBlock = true;

            showGalery();

            SoundClass.INSTANCE.playDrop();
        }

        pos = camera.WorldToScreenPoint(radio_object.position);

        if (GUI.Button(new Rect(
                pos.x - Settings.GetXPosition(130),
                Screen.height - pos.y - Settings.GetXPosition(95),
                Settings.GetXPosition(260), Settings.GetXPosition(190)

            ), string.Empty))
        {
            SoundClass.INSTANCE.playDrop();

            //Change Music
            if (Library.sound)
            {
                SoundClass.INSTANCE.stopMenu();
            }
            else
            {   
                SoundClass.INSTANCE.playMenu();
            }

        }

        pos = camera.WorldToScreenPoint(model_object.position);

        // The 260-by-400 rect is centered on the projected point, since 130 and 200 are half its
        // width and height.
        if (GUI.Button(new Rect(
                 pos.x - Settings.GetXPosition(130),
                 Screen.height - pos.y - Settings.GetXPosition(200),
               
                Settings.GetXPosition(260), Settings.GetXPosition(400)     

            ), string.Empty))
        {
            showMake();

            SoundClass.INSTANCE.playDrop();
            MakeCaption.hideMe();
        }


    }

    private void share()
    {
        // Android returns here; the other path goes through LSNativeCall, which reports back to
        // shareDone or cancelDone on this object by name.
        if (Application.platform == RuntimePlatform.Android) { 
            AndroidPlugin.showShare("Happy Easter!", "Check out how cool easter eggs you can make. Download Easter Egg 3D Maker for free right now: http://app.example/download", string.Empty, "blank");
            return;
        }


        LSNativeCall.ShowShareToUnlock("Look how cool donut I've made! Get FREE Donut Maker 3D and make donuts now! http://app.example/download"
                                                , "promo-donut_maker_3D.png", gameObject.name, "shareDone", "cancelDone");
    }

    public void shareDone(string activityType)
    {
        Debug.Log("shareDone "+activityType);
    }

    public void cancelDone(string activityType)
    {
        Debug.Log("shareCancel " + activityType);
    }

    public static void show()
    {
        INSTANCE.showMe();
        
    }

    private void showMe()
    {

        _visible = true;
        PromoIcon.VISIBLE = true;

        // After the slide, resetEgg removes the model's MeshCollider and scales the object to
        // zero.
        GUI_Drawer.showPosition(-1, 1.5f, "resetEgg", gameObject);
    }

    public void resetEgg()
    {
        // GetComponent gives null when no collider is attached, so Destroy runs only when one
        // exists.
        if (donutModel.GetComponent<MeshCollider>() != null)
        {
            Destroy(donutModel.GetComponent<MeshCollider>());
        }

        donutObject.transform.localScale = new Vector3(0, 0, 0);


    }

    private void showMake()
    {
        GUI_Drawer.showPosition(0, 1.5f, "showMakeComplete", gameObject, -1f);

        GUI_Drawer_Menu.resetSubMenu();

        //BLOCK MENU
        Core.blockModelMenu = false;
        Core.blockGlazeMenu = false;
        Core.blockPlateMenu = false;
        Core.blockPlateColorMenu = false;

        Core.blockZigzagMenu = false;

        Plugin.SendView("Start Edit");

    }

    private void showMakeComplete()
    {
        // Runs after the drawer slide: it resets the edit defaults and textures, then sets
        // EDIT_MODE so the GUI_MENU panels, which check it, start drawing.
        _visible = false;
        PromoIcon.VISIBLE = false;

        Stars_Settings.DISPLAY_BONUS = false;


        //RESET VALUES
        Core.ACTIVE_MODEL_TYPE = Core.TIRE_TYPE;

        Core.GLAZE_COLOR = 0;

        ColorScreen.selectedTexture = 0;

        Library.getGlazeIcon(Core.TIRE_TYPE, Core.GLAZE_COLOR);
        Library.getGlazeIcon(Core.FULL_TYPE, Core.GLAZE_COLOR);

        Core.ACTIVE_PLATE_MODEL_TYPE = Core.PLATE_SPINNED_TYPE;

        Core.PLATE_COLOR = 0;
        Core.ZIG_ZAG_COLOR = 0;

        GUI_Drawer_Menu.INSTANCE.showEnd();

        ColorPixer.resetTexture();
        ColorScreen.changeTextureFast(Core.INIT_GLAZE);
		ColorScreen.resetDecalTexture();
		
		ColorScreen.show();

        // Slides the drawer to position 3; showAllMenu then shows the drawer menu.
        GUI_Drawer.showPosition(3, .5f, "showAllMenu", gameObject, 1);
        Core.EDITED = false;
        // CHANGED is set to true so a fresh model starts with the gallery save button active.
        Core.CHANGED = true;
        Core.EDIT_MODE = true;
        CameraMove.showModel("showMakeComplete2", gameObject);

        GUI_Edit.show();
    }
    public void showAllMenu()
    {
        GUI_Drawer_Menu.INSTANCE.show();
    }

    public void showMakeComplete2()
    {
    }

    /// <summary>
    /// Repeats the texture reset steps used in showMakeComplete after a 0.25 s delay.
    /// </summary>
    IEnumerator resetModelTexture()
    {

        yield return new WaitForSeconds(.25f);

        ColorPixer.resetTexture();
        ColorScreen.changeTextureFast(Core.INIT_GLAZE);
		ColorScreen.resetDecalTexture();
		
		ColorScreen.show();
    }

    

    private void showGalery()
    {
       GUI_Galery.ACTIVE = false;

       // The file list is reloaded before the count is checked, so a model that was just saved is
       // included.
       GetFiles.reload();

       if (GetFiles.galleryImageCount > 0)
        {
            GUI_Drawer.showPosition(0, 1.5f, "showGaleryComplete", gameObject, .15f);
             MakeCaption.hideMe();    
        }
        else
        {
            // With an empty gallery no completion method runs, so the block is cleared here and
            // the alert names no callback.
            AndroidPlugin.showAlert(gameObject.name, string.Empty, string.Empty, "Your 3D gallery is empty.\nMake a pancake and save it to the 3D gallery.", "Ok", string.Empty);
            Core.galleryButtonBlock = false;

            Advertisement.showAd();

        }
    }

    private void showGaleryComplete()
    {
        Stars_Settings.DISPLAY_BONUS = false;

        GUI_Drawer.showPosition(2, .5f);
        _visible = false;
        PromoIcon.VISIBLE = false;
        Core.EDIT_MODE = false;
        ColorScreen.show();
        CameraMove.showModelGallery();
        Galery.show();
        Core.galleryButtonBlock = false;
    }

 

    /// <summary>
    /// EDIT_MODE tells the two return paths apart: true means the user is editing, false means the
    /// gallery is open.
    /// </summary>
    public static void backToStartMenu()
    {
        if ( Core.EDIT_MODE )
        {
            INSTANCE.hideEdit();
            return;
        }
        INSTANCE.hideGallery();
    }

    private void hideEdit()
    {
        // Both return paths slide the drawer to position 0 over 1.5 s and finish in their
        // completion methods; this path also resets the drawer menu there.
        GUI_Drawer.showPosition(0, 1.5f, "hideDrawerComplete", gameObject);

        CameraMove.showMenu();

        MakeCaption.showMe();

        // Hide Model
        ModelCore.reset();
    }


    public void hideDrawerComplete()
    {


        //Reset Transparent Object
        ObjectCam.resetObject();

        // Reverses the start-menu state changes made in showMakeComplete.
        Stars_Settings.DISPLAY_BONUS = true;
        _visible = true;
        PromoIcon.VISIBLE = true;
        Core.EDIT_MODE = false;
        GUI_Edit.hide();

        GUI_Drawer.showPosition(1, .5f, string.Empty, gameObject);

        GUI_Drawer_Menu.fastReset();

        Plugin.SendView("Back To Start Menu");

        Advertisement.showAd();

        PromoIcon.ShowNext();
    }



    private void hideGallery()
    {
        GUI_Drawer.showPosition(0, 1.5f, "hideGalleryComplete", gameObject);

        CameraMove.showMenu();

        ModelCore.reset();

        MakeCaption.showMe();
    }

    public void hideGalleryComplete()
    {
        //Reset Transparent Object
        ObjectCam.resetObject();

        Stars_Settings.DISPLAY_BONUS = true;
       
        // Unlike the edit return path, this one closes the gallery GUI and does not reset the
        // drawer menu.
        GUI_Galery.hide();

        _visible = true;
        PromoIcon.VISIBLE = true;
        Core.EDIT_MODE = false;
        GUI_Edit.hide();

        GUI_Drawer.showPosition(1, .5f, string.Empty, gameObject);



        Plugin.SendView("Back To Start Menu");

        Advertisement.showAd();

        PromoIcon.ShowNext();
    }

}
