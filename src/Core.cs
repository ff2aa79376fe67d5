using UnityEngine;

/// <summary>
/// Shared constants, the state of the design being made, and the menu locks.
/// </summary>
public static class Core
{
	// model types
	public const string TIRE_TYPE = "tire";
	public const string FULL_TYPE = "full";
	
	// plate shapes
	public const string PLATE_SIMPLE_TYPE = "simple";
	public const string PLATE_SPINNED_TYPE = "spinned";
	public const string PLATE_FLOWER_TYPE = "flower";
	public const string PLATE_OCTAGON_TYPE = "octagon";
	
	public const string PLATE_TYPE_COLOR = "color";
	public const string PLATE_TYPE_TEXTURE = "texture";
	
	// glaze shown when making starts
	public const int INIT_GLAZE = 0;
	
	// the design being made
	public static string ACTIVE_MODEL_TYPE = TIRE_TYPE;
	public static string ACTIVE_PLATE_MODEL_TYPE = PLATE_SPINNED_TYPE;
	public static string ACTIVE_PLATE_TYPE = PLATE_TYPE_TEXTURE;
	
	public static int GLAZE_COLOR = 0;
	public static int CAKE_COLOR = 0;
	public static int PLATE_COLOR = 0;
	public static int ZIG_ZAG_COLOR = 0;
	public static int ACTIVE_MODEL3D_1 = 0;
	public static int ACTIVE_MODEL3D_2 = 0;
	public static int ACTIVE_SAMPLE = 0;
	public static int ACTIVE_SAMPLE_1 = 0;
	public static int ACTIVE_ALPHABET_CHAR = 0;
	
	// flags
	public static bool BLOCK = false;
	public static bool CHANGED = false;
	public static bool EDITED = false;
	public static bool EDIT_MODE = false;
	public static bool DRAW_MODE = false;
	public static bool MENU_VISIBLE = false;
	public static bool SUBMENU_VISIBLE = false;
	public static bool galleryButtonBlock = false;
	
	// held while a change animates
	public static bool blockModelMenu = false;
	public static bool blockGlazeMenu = false;
	public static bool blockPlateMenu = false;
	public static bool blockPlateColorMenu = false;
	public static bool blockZigzagMenu = false;
	
	public static bool RETINA_DETECT = false;
	
	// tween time and delay, seconds
	public static float CHANGE_SPEED = 0.5f;
	public static float CHANGE_DELAY = 0.1f;
	// slide distance, world units
	public static float changeTargetX = 10;
	
	// screen pixels
	public static float yLockSize = 30;
	public static float yStepHeight = 120;
	public static int menuIconSize = 48;
	public static float adHeight = 0;
	public static float ScaleY = 1;
	
	// numbers kept in a gallery file name, from 1
	private static string[] MODEL_TYPES = {TIRE_TYPE, FULL_TYPE};
	// in the order of PlateLibrary's plate1..4Mesh
	private static string[] PLATE_TYPES = {PLATE_SIMPLE_TYPE, PLATE_SPINNED_TYPE, PLATE_FLOWER_TYPE, PLATE_OCTAGON_TYPE};
	
	public static Object Load(string path){
		return Resources.Load(path);
	}
	
	public static void RETINA_TEST(){
		RETINA_DETECT = Screen.width >= 640;
		menuIconSize = RETINA_DETECT ? 80 : 48;
	}
	
	public static int getIntModelTypeId(){
		return System.Array.IndexOf(MODEL_TYPES, ACTIVE_MODEL_TYPE) + 1;
	}
	
	public static string getModelTypeId(int id){
		return MODEL_TYPES[id - 1];
	}
	
	public static int getIntPlateTypeId(){
		return System.Array.IndexOf(PLATE_TYPES, ACTIVE_PLATE_MODEL_TYPE) + 1;
	}
	
	public static string getPlateTypeId(int id){
		return PLATE_TYPES[id - 1];
	}
}
