/*
 * Reads the decal texture from a model's material and passes it to GetFiles, with a timestamp name
 * and the current design settings from Core stored as fields.
 */
using System;

using UnityEngine;

public class GallerySaveLoad : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void SaveModelTexture (GameObject modelObject) {
		Texture2D texture = modelObject.renderer.material.GetTexture ("_DecalTex2") as Texture2D;
		GetFiles.saveImageToGallery( texture, DateTime.Now.ToString ("MMddyyyyHHmmss"), Core.GLAZE_COLOR, Core.CAKE_COLOR, Core.getIntPlateTypeId (), Core.PLATE_COLOR+1, Core.ZIG_ZAG_COLOR, Core.getIntModelTypeId(), Core.ACTIVE_MODEL3D_1, Core.ACTIVE_MODEL3D_2); 
	}
}
