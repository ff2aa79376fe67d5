/*
 * Holds plate meshes assigned in the scene and loads plate, zigzag and shadow textures by id
 * through Core.Load. Each kind of texture has one static slot. The previous texture of that kind
 * is unloaded with Resources.UnloadAsset before the next one loads, so a caller's earlier
 * reference of the same kind should not be used again.
 */
using UnityEngine;

public class PlateLibrary : MonoBehaviour 
{
	public Mesh plate1Mesh;
	public Mesh plate2Mesh;
	public Mesh plate3Mesh;
	public Mesh plate4Mesh;
	public Mesh plate5Mesh;
	
	public GameObject donutModel;
	
	public static PlateLibrary INSTANCE;
	
	private static Texture2D plateTexture;
	private static Texture2D zigzagTexture;
	private static Texture2D plateShadowTexture;

	void Start () 
	{
		INSTANCE = this;
	}
	
	void Update () 
	{
	
	}
	
	public static Texture2D getPlateTexture (int id, string type)
	{
		if(plateTexture)
			Resources.UnloadAsset(plateTexture);
		
		// type chooses both the resource path and the value recorded in Core.ACTIVE_PLATE_TYPE;
		// any other type only logs.
		if(type == Core.PLATE_TYPE_COLOR)
		{
			Core.ACTIVE_PLATE_TYPE = Core.PLATE_TYPE_COLOR;
			plateTexture = Core.Load("Textures/Plate/plate-colour-" + id) as Texture2D;
		}
		else if(type == Core.PLATE_TYPE_TEXTURE)
		{
			Core.ACTIVE_PLATE_TYPE = Core.PLATE_TYPE_TEXTURE;
			plateTexture = Core.Load("Textures/Plate/plate-texture-" + id) as Texture2D;
		}
		else{
			Debug.Log("getPlateTexture type error");
		}
		
		return plateTexture;
	}
	
	/// <summary>
	/// Always reads the plate-texture path and leaves Core.ACTIVE_PLATE_TYPE unchanged.
	/// </summary>
	public static Texture2D getPlateTexture (int id)
	{
		if(plateTexture)
			Resources.UnloadAsset(plateTexture);
		
		plateTexture = Core.Load("Textures/Plate/plate-texture-" + id) as Texture2D;
		
		return plateTexture;
	}
	
	public static Texture2D getZigzagTexture (int id, string type)
	{
		if(zigzagTexture)
			Resources.UnloadAsset(zigzagTexture);
		
		// Records Core.TIRE_TYPE as the active plate type whatever type is passed.
		Core.ACTIVE_PLATE_TYPE = Core.TIRE_TYPE;
		
		zigzagTexture = Core.Load("Textures/Zigzag/pancake-frosting-" + id) as Texture2D;
		
		return zigzagTexture;
	}
	
	public static Texture2D getPlateShadowTexture (int id)
	{
		if(plateShadowTexture)
			Resources.UnloadAsset(plateShadowTexture);
		
		plateShadowTexture = Core.Load("Textures/Plate/plate-shadow-" + id) as Texture2D;
		
		return plateShadowTexture;
	}
}
