using UnityEngine;

/// <summary>
/// Screen scaling for the menus, drawn for a 768-pixel-wide screen, and the first-run flag.
/// </summary>
public class Settings : MonoBehaviour 
{
	// true on the first start only
	public static bool FIRST_RUN;
	
	// in Awake, so it is known before any Start reads it
	void Awake () {
		FIRST_RUN = PlayerPrefs.GetInt("FIRST_RUN", 1) == 1;
		PlayerPrefs.SetInt("FIRST_RUN", 0);
	}
	
	// whole pixels: GUI_STARS passes the result as an int
	public static int ScaleX(float v){
		return (int)(v * Screen.width / 768f);
	}
	
	// the start screen's hit areas
	public static int GetXPosition(float v){
		return ScaleX(v);
	}
}
