using UnityEngine;

/// <summary>
/// The GUI textures, the glaze icons of the model menu and the music switch.
/// </summary>
public static class Library
{
	public static Texture2D appIcon = Core.Load("Textures/GUI/appIcon") as Texture2D;
	public static Texture2D appTitle = Core.Load("Textures/GUI/appTitle") as Texture2D;
	public static Texture2D lockIcon = Core.Load("Textures/GUI/lockIcon") as Texture2D;
	public static Texture2D selectedIcon = Core.Load("Textures/GUI/selectedIcon") as Texture2D;
	public static Texture2D menuTexture = Core.Load("Textures/GUI/menuTexture") as Texture2D;
	public static Texture2D optionsTexture = Core.Load("Textures/GUI/optionsTexture") as Texture2D;
	public static Texture2D optionsOffTexture = Core.Load("Textures/GUI/optionsOffTexture") as Texture2D;
	public static Texture2D soundOnButtonTexture = Core.Load("Textures/GUI/soundOnButtonTexture") as Texture2D;
	public static Texture2D soundOffButtonTexture = Core.Load("Textures/GUI/soundOffButtonTexture") as Texture2D;
	public static Texture2D gallery3DButtonTexture = Core.Load("Textures/GUI/gallery3DButtonTexture") as Texture2D;
	public static Texture2D gallery3DinactiveButtonTexture = Core.Load("Textures/GUI/gallery3DinactiveButtonTexture") as Texture2D;
	public static Texture2D iconPreviousTexture = Core.Load("Textures/GUI/iconPreviousTexture") as Texture2D;
	public static Texture2D iconNextTexture = Core.Load("Textures/GUI/iconNextTexture") as Texture2D;
	public static Texture2D trashTexture = Core.Load("Textures/GUI/trashTexture") as Texture2D;
	public static Texture2D twitterButtonTexture = Core.Load("Textures/GUI/twitterButtonTexture") as Texture2D;
	public static Texture2D facebookButtonTexture = Core.Load("Textures/GUI/facebookButtonTexture") as Texture2D;
	public static Texture2D screenshotButtonTexture = Core.Load("Textures/GUI/screenshotButtonTexture") as Texture2D;
	
	// glaze icons of the model menu, colour 0 until getGlazeIcon changes them
	public static Texture2D tireGlazeIcon = Core.Load("Textures/GlazeIcons/" + Core.TIRE_TYPE + "-glaze-icon-0") as Texture2D;
	public static Texture2D fullGlazeIcon = Core.Load("Textures/GlazeIcons/" + Core.FULL_TYPE + "-glaze-icon-0") as Texture2D;
	
	// puts in a decal slot to clear it
	public static Texture2D CLEAR_TEXTURE = makeClearTexture();
	
	// true while the music is on; SoundClass saves the choice
	public static bool sound = PlayerPrefs.GetString("back_sound", "ON") == "ON";
	
	static Texture2D makeClearTexture(){
		Texture2D texture = new Texture2D(4, 4);
		Color[] pixels = new Color[16];
		for(int i = 0; i < pixels.Length; i++)
			pixels[i] = Color.clear;
		texture.SetPixels(pixels);
		texture.Apply();
		return texture;
	}
	
	public static Texture2D getButtonTexture(){
		return Core.Load("Textures/GUI/button") as Texture2D;
	}
	
	public static Texture2D getDrawerTexture(){
		return Core.Load("Textures/GUI/drawer") as Texture2D;
	}
	
	// the drawer texture's size at the origin; callers move it
	public static Rect getDrawerRect(){
		Texture2D drawer = getDrawerTexture();
		return new Rect(0, 0, drawer.width, drawer.height);
	}
	
	// loads the icon of that model type in that colour, unloading the one it replaces
	public static void getGlazeIcon(string type, int color){
		if(type == Core.TIRE_TYPE){
			if(tireGlazeIcon)
				Resources.UnloadAsset(tireGlazeIcon);
			tireGlazeIcon = Core.Load("Textures/GlazeIcons/" + type + "-glaze-icon-" + color) as Texture2D;
		}else if(type == Core.FULL_TYPE){
			if(fullGlazeIcon)
				Resources.UnloadAsset(fullGlazeIcon);
			fullGlazeIcon = Core.Load("Textures/GlazeIcons/" + type + "-glaze-icon-" + color) as Texture2D;
		}
	}
}
