using UnityEngine;

public class Models3D : MonoBehaviour 
{
	public GameObject donutModel;
	/// <summary>
	/// One topping object per Models3D_Settings.item_name, in that order.
	/// </summary>
	public GameObject[] models;
	
	public static Models3D INSTANCE;
	
	void Start () 
	{
		INSTANCE = this;
	}
	
	/// <summary>
	/// id1 and id2 index the item tables of slot 1 and slot 2; 0 leaves a slot empty.
	/// </summary>
	public static void show_model(int id1, int id2){
		INSTANCE.showModels(id1, id2);
		Core.CHANGED = true;
	}
	
	void showModels(int id1, int id2){
		for(int i = 0; i < models.Length; i++)
			models[i].renderer.enabled = false;
		
		showItem(Models3D_Settings.item_type1[id1], Models3D_Settings.item1_texture_name[id1],
		         Models3D_Settings.model1_position, Models3D_Settings.model1_rotation, Models3D_Settings.model1_scale);
		
		showItem(Models3D_Settings.item_type2[id2], Models3D_Settings.item2_texture_name[id2],
		         Models3D_Settings.model2_position, Models3D_Settings.model2_rotation, Models3D_Settings.model2_scale);
	}
	
	/// <summary>
	/// type counts from 1 (item_name[type - 1]); below 1 shows nothing.
	/// </summary>
	void showItem(int type, string textureName, Vector3[] positions, Vector3[] rotations, Vector3[] scales){
		if(type < 1)
			return;
		
		int row = type - 1;
		GameObject model = models[row];
		
		model.renderer.enabled = true;
		model.renderer.material.mainTexture = Core.Load("Textures/Models3D/" + textureName) as Texture2D;
		
		model.transform.parent = donutModel.transform;
		model.transform.localPosition = positions[row];
		model.transform.localRotation = Quaternion.Euler(rotations[row].x, rotations[row].y, rotations[row].z);
		model.transform.localScale = scales[row];
	}
}
