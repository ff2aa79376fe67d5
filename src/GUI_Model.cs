/*
 * Draws a drawer page with two buttons that switch the model between the tire and full types,
 * shown only in edit mode. Each icon is drawn larger than its button and centered on it, and the
 * selected marker sits over the active type. On iPhone with Core.EDITED set, the switch goes
 * through a native confirm alert that calls showTire or showFull back; otherwise
 * ModelCore.showModel runs at once.
 */
using UnityEngine;

public class GUI_Model : GUI_MENU
{

	private float size = 100;
	private float margin = 20;
    private float top_margin = 110;

    private float sizeCorect = 100;

    void Start()
    {

    }


    void Update()
    {

        // Sizes are rescaled every frame to track Settings.ScaleX. With ScaleX returning its
        // input, each button is 156 wide and its icon 256, overhanging the button by 50 on each
        // side.
        size = Settings.ScaleX(156);
        margin = Settings.ScaleX(20);
        top_margin = Settings.ScaleX(110);

        sizeCorect = Settings.ScaleX(100);
        setXPosition(GUI_Drawer_Menu.getXPos());
    }

    void OnGUI()
    {

        if (!visible || !Core.EDIT_MODE)
            return;

        drawBackground();

        Rect rect = getRect();

        if (rect.x > Screen.width || rect.x < -Screen.width)
            return;


		
		GUI.DrawTexture(new Rect(rect.x+Screen.width/2 - size-sizeCorect/2 -margin, rect.y+top_margin-sizeCorect/2, size+sizeCorect, size+sizeCorect), Library.tireGlazeIcon);
        if (Core.ACTIVE_MODEL_TYPE == Core.TIRE_TYPE)
            GUI.DrawTexture(new Rect(rect.x + Screen.width / 2 - size - margin, rect.y + top_margin, size, size), Library.selectedIcon);

		if(GUI.Button(new Rect(rect.x+Screen.width/2 - size - margin, rect.y+top_margin,size,size), "") && !Core.BLOCK && !Core.blockModelMenu)
		{
            Advertisement.showAdAfterClick();
            SoundClass.INSTANCE.playDrop();

            if(Core.ACTIVE_MODEL_TYPE != Core.TIRE_TYPE)
			{
			    // The analytics event is sent before the confirmation, so it is recorded even when
			    // the user cancels.
			    Plugin.SendEventWithCategory("Edit", "Model", "Set Tire");

                if (Application.platform == RuntimePlatform.IPhonePlayer && Core.EDITED)
                    Plugin.ShowConfirmAlert("Clear all decorations", "Are you sure you want to clear all decorations?", "Cancel", "Clear", gameObject.name, "cancelPress", gameObject.name, "showTire");
                else
                    ModelCore.showModel(Core.TIRE_TYPE);
			}
			
		}
		
		GUI.DrawTexture(new Rect(rect.x+Screen.width/2 - sizeCorect/2 + margin, rect.y+top_margin-sizeCorect/2, size+sizeCorect, size+sizeCorect), Library.fullGlazeIcon);
        if (Core.ACTIVE_MODEL_TYPE == Core.FULL_TYPE)
            GUI.DrawTexture(new Rect(rect.x + Screen.width / 2 + margin, rect.y + top_margin, size, size), Library.selectedIcon);
		
		if(GUI.Button(new Rect(rect.x+Screen.width/2 + margin, rect.y+top_margin,size,size),"") && !Core.BLOCK && !Core.blockModelMenu)
		{
            Advertisement.showAdAfterClick();
            SoundClass.INSTANCE.playDrop();

            if (Core.ACTIVE_MODEL_TYPE != Core.FULL_TYPE)
			{
                Plugin.SendEventWithCategory("Edit", "Model", "Set Full");

                if (Application.platform == RuntimePlatform.IPhonePlayer && Core.EDITED)
                    Plugin.ShowConfirmAlert("Clear all decorations", "Are you sure you want to clear all decorations?", "Cancel", "Clear", gameObject.name, "cancelPress", gameObject.name, "showFull");
                else
                    ModelCore.showModel(Core.FULL_TYPE);
			}
		}


    }

    /// <summary>
    /// Alert callback: clears Core.EDITED, sets Core.CHANGED and passes true as showModel's second
    /// argument, which the direct path leaves out.
    /// </summary>
    public void showTire()
    {
        Core.EDITED = false;
        Core.CHANGED = true;

        ModelCore.showModel(Core.TIRE_TYPE, true);
    }

    public void showFull()
    {
        Core.EDITED = false;
        Core.CHANGED = true;

        ModelCore.showModel(Core.FULL_TYPE, true);
    }

}
