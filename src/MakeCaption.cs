using UnityEngine;

/// <summary>
/// The start screen's caption over the make button.
/// </summary>
public class MakeCaption : MonoBehaviour 
{
	public GameObject caption;
	
	public static MakeCaption INSTANCE;
	
	void Start () 
	{
		INSTANCE = this;
	}
	
	public static void showMe(){
		INSTANCE.setVisible(true);
	}
	
	public static void hideMe(){
		INSTANCE.setVisible(false);
	}
	
	void setVisible(bool visible){
		caption.renderer.enabled = visible;
	}
}
