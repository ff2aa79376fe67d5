/// <summary>
/// Actions of GUI_ModelScreen's buttons.
/// </summary>
public static class ModelScreen
{
	/// <summary>
	/// 1 is the tire, 2 the full model.
	/// </summary>
	public static void selectModel(int id){
		if(id == 1)
			ModelCore.showModel(Core.TIRE_TYPE);
		else if(id == 2)
			ModelCore.showModel(Core.FULL_TYPE);
	}
	
	public static void showColorScreen(){
		GUI_ModelScreen.hide();
		ColorScreen.show();
	}
}
