/// <summary>
/// Actions of the share page.
/// </summary>
public static class ShareScreen
{
	public static void ShowScreen(){
		GUI_Drawer.showPosition(3);
		GUI_Share.show();
	}
	
	public static void goToStartMenu(){
		GUI_StartScreen.backToStartMenu();
	}
}
