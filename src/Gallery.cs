using UnityEngine;

/// <summary>
/// Scene entry point for saving the decorated model into the gallery. The save logic is inherited
/// from GallerySaveLoad.
/// </summary>
public class Gallery : GallerySaveLoad {

	public GameObject modelObject;
	
	public static Gallery INSTANCE;

	// Use this for initialization
	void Start () {
		INSTANCE = this;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Static entry point. It needs Start to have run so that INSTANCE is set.
	/// </summary>
	public static void Save () {
		INSTANCE.SaveModelTexture (INSTANCE.modelObject);
	}
}
