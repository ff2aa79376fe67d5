/*
 * Shows the plate shape picker in edit mode: a centered picture with four buttons in a row for the
 * spinned, simple, octagon and flower models. Update rescales the layout fields and follows the
 * drawer menu's X position, while OnGUI draws and handles the buttons. A working click stores the
 * type in Core.ACTIVE_PLATE_MODEL_TYPE, rebuilds the plate through Plate_Core.showPlateModel and
 * sends an analytics event. Shapes two to four can be chosen only when Lock.plate equals 102 and
 * their Stars_Settings.PLATE_TYPE entry is not above zero.
 */
using UnityEngine;


public class GUI_Plate_Model : GUI_MENU
{

	public Vector2 scrollPosition;
	
	private float size = 128;
    private float margin = 20;
    private float sizeX = 157f;
    private float sizeY = 157f;
    private float marginX = 5f;
    private float marginY = 2f;
    private float top_margin = 20f;
    private float buttonsMarginY = 50f;


    void Start()
    {

    }
	
	void Update()
    {
        // Rescaling in Update means the values are ready before the OnGUI calls of the same frame.
        size = Settings.ScaleX(128);
        margin = Settings.ScaleX(20);
        sizeX = Settings.ScaleX(157f);
        sizeY = Settings.ScaleX(157f);
        marginX = Settings.ScaleX(5f);
        marginY = Settings.ScaleX(2f);
        top_margin = Settings.ScaleX(20f);
        buttonsMarginY = Settings.ScaleX(50f);


        // Keeps this panel's horizontal position in step with the GUI_Drawer_Menu slide.
        setXPosition( GUI_Drawer_Menu.getXPos() );


	}
	
	
	
	void OnGUI()
    {

        if (!visible || !Core.EDIT_MODE) return;

		drawBackground();


        // Centers the scaled picture horizontally: with panel x 0, a 1000-wide screen and a
        // 640-wide scaled picture, startX is 180. startY centers it vertically in the
        // GUI_Drawer.ty band below top_margin.
        float startX = getRect().x + (Screen.width - Settings.ScaleX( IconsLibrary.plateTypeTexture2d.width ))/2;
        float startY = getRect().y + top_margin + (GUI_Drawer.ty - top_margin - Settings.ScaleX(IconsLibrary.plateTypeTexture2d.height))/2;


        // This check comes after drawBackground, so the background is still drawn while the
        // buttons are skipped off screen.
        if (getRect().x > Screen.width || getRect().x < -Screen.width) return;


        Rect nakl_rect = new Rect( startX, startY, Settings.ScaleX(IconsLibrary.plateTypeTexture2d.width) , Settings.ScaleX(IconsLibrary.plateTypeTexture2d.height) );
        GUI.DrawTexture(nakl_rect, IconsLibrary.plateTypeTexture2d ); 





        //кнопка 1
        Rect rect = new Rect(startX + sizeX*0 - marginX, startY + sizeY*0 - marginY + buttonsMarginY, sizeX, sizeY);
        // The selection overlay is drawn before the button. For locked shapes it is also drawn
        // before the lock icon, so the lock appears on top of it.
        if (Core.ACTIVE_PLATE_MODEL_TYPE == Core.PLATE_SPINNED_TYPE ) 
            GUI.DrawTexture(rect, Library.selectedIcon);
        // Button 1 has no lock check and responds unless Core.BLOCK or Core.blockPlateMenu is set.
        if (GUI.Button(rect, string.Empty) && !Core.BLOCK  && !Core.blockPlateMenu) {
            Advertisement.showAdAfterClick();
            // The ad hook runs on every accepted click, but the sound, model change and event
            // happen only when the type actually changes.
            if (Core.ACTIVE_PLATE_MODEL_TYPE != Core.PLATE_SPINNED_TYPE) {
                SoundClass.INSTANCE.playDrop();
                Core.ACTIVE_PLATE_MODEL_TYPE = Core.PLATE_SPINNED_TYPE;

                Plate_Core.showPlateModel ( Core.PLATE_SPINNED_TYPE );
                Plugin.SendEventWithCategory("Edit", "Plate", "Set Spinned Model");
            };
        }




        // Only the value 102 enables shapes two to four; with any other value their buttons change
        // nothing.
        if ( Lock.plate == 102 ) {
            //кнопка 2
            rect = new Rect(startX + sizeX*1 - marginX, startY + sizeY*0 - marginY + buttonsMarginY, sizeX, sizeY);
            if (Core.ACTIVE_PLATE_MODEL_TYPE == Core.PLATE_SIMPLE_TYPE ) 
                GUI.DrawTexture(rect, Library.selectedIcon);
            // PLATE_TYPE entries 1 to 3 match buttons 2 to 4.
            if (Stars_Settings.PLATE_TYPE [ 1 ] > 0) {
                GUI.DrawTexture(rect, Library.lockIcon);

                // The unlock click checks Core.BLOCK but not Core.blockPlateMenu.
                if (GUI.Button(rect, string.Empty) && !Core.BLOCK) {

                    Advertisement.showAdAfterClick();
                    SoundClass.INSTANCE.playDrop();

                    Stars_Settings.Unlock( Stars_Settings.PLATE_TYPE, 1, "PLATE_TYPE" );
                }
            }
            else 
            if (GUI.Button(rect, string.Empty) && !Core.BLOCK  && !Core.blockPlateMenu) {
                Advertisement.showAdAfterClick();
                if (Core.ACTIVE_PLATE_MODEL_TYPE != Core.PLATE_SIMPLE_TYPE) {
                    SoundClass.INSTANCE.playDrop();
                    Core.ACTIVE_PLATE_MODEL_TYPE = Core.PLATE_SIMPLE_TYPE;				
                    Plate_Core.showPlateModel ( Core.PLATE_SIMPLE_TYPE );
                    Plugin.SendEventWithCategory("Edit", "Plate", "Set Simple Model");
                };
            }
            //кнопка 3
            rect = new Rect(startX + sizeX*2 - marginX, startY + sizeY*0 - marginY + buttonsMarginY, sizeX, sizeY);
            if (Core.ACTIVE_PLATE_MODEL_TYPE == Core.PLATE_OCTAGON_TYPE ) 
                GUI.DrawTexture(rect, Library.selectedIcon);
            if (Stars_Settings.PLATE_TYPE [ 2 ] > 0) {
                GUI.DrawTexture(rect, Library.lockIcon);

                if (GUI.Button(rect, string.Empty) && !Core.BLOCK) {

                    Advertisement.showAdAfterClick();
                    SoundClass.INSTANCE.playDrop();

                    Stars_Settings.Unlock( Stars_Settings.PLATE_TYPE, 2, "PLATE_TYPE" );
                }
            }
            else 
            if (GUI.Button(rect, string.Empty) && !Core.BLOCK  && !Core.blockPlateMenu) {
                Advertisement.showAdAfterClick();
                if (Core.ACTIVE_PLATE_MODEL_TYPE != Core.PLATE_OCTAGON_TYPE) {
                    SoundClass.INSTANCE.playDrop();
                    Core.ACTIVE_PLATE_MODEL_TYPE = Core.PLATE_OCTAGON_TYPE;
                    Plate_Core.showPlateModel ( Core.PLATE_OCTAGON_TYPE );
                    Plugin.SendEventWithCategory("Edit", "Plate", "Set Octagon Model");
                };
            }
            //кнопка 4
            rect = new Rect(startX + sizeX*3 - marginX, startY + sizeY*0 - marginY + buttonsMarginY, sizeX, sizeY);
            if (Core.ACTIVE_PLATE_MODEL_TYPE == Core.PLATE_FLOWER_TYPE ) 
                GUI.DrawTexture(rect, Library.selectedIcon);
            if (Stars_Settings.PLATE_TYPE [ 3 ] > 0) {
                GUI.DrawTexture(rect, Library.lockIcon);

                if (GUI.Button(rect, string.Empty) && !Core.BLOCK) {

                    Advertisement.showAdAfterClick();
                    SoundClass.INSTANCE.playDrop();

                    Stars_Settings.Unlock( Stars_Settings.PLATE_TYPE, 3, "PLATE_TYPE" );
                }
            }
            else 
            if (GUI.Button(rect, string.Empty) && !Core.BLOCK  && !Core.blockPlateMenu) {
                Advertisement.showAdAfterClick();
                if (Core.ACTIVE_PLATE_MODEL_TYPE != Core.PLATE_FLOWER_TYPE) {
                    SoundClass.INSTANCE.playDrop();
                    Core.ACTIVE_PLATE_MODEL_TYPE = Core.PLATE_FLOWER_TYPE;
                    Plate_Core.showPlateModel ( Core.PLATE_FLOWER_TYPE );
                    Plugin.SendEventWithCategory("Edit", "Plate", "Set Flower Model");
                };
            }
        } else {
            //кнопка 2
            rect = new Rect(startX + sizeX*1 - marginX, startY + sizeY*0 - marginY + buttonsMarginY, sizeX, sizeY);
            // In this branch the three buttons draw no selection or lock overlay and only run the
            // ad hook and the sound.
            if (GUI.Button(rect, string.Empty) && !Core.BLOCK) {

                Advertisement.showAdAfterClick();
                SoundClass.INSTANCE.playDrop();
            }
            //кнопка 3
            rect = new Rect(startX + sizeX*2 - marginX, startY + sizeY*0 - marginY + buttonsMarginY, sizeX, sizeY);
            if (GUI.Button(rect, string.Empty) && !Core.BLOCK) {

                Advertisement.showAdAfterClick();
                SoundClass.INSTANCE.playDrop();
            }
            //кнопка 4
            rect = new Rect(startX + sizeX*3 - marginX, startY + sizeY*0 - marginY + buttonsMarginY, sizeX, sizeY);
            if (GUI.Button(rect, string.Empty) && !Core.BLOCK) {

                Advertisement.showAdAfterClick();
                SoundClass.INSTANCE.playDrop();
            }
        }


    }

}
