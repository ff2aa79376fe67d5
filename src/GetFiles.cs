/*
 * Keeps the list of PNG files in a Gallery folder under the app's data path and stores each
 * design's settings in its file name as two-digit fields. The getters read those fields back at
 * fixed offsets from the end of the path. Start must run first: it sets INSTANCE, the base path
 * and the list, and every static member goes through INSTANCE. Ids are indices into the list,
 * which is rescanned after each delete or reload, so ids can shift.
 */
using System.IO;


using UnityEngine;

public class GetFiles : MonoBehaviour {

	/// <summary>
	/// Holds the most recently loaded gallery texture. getImage destroys it before loading the next
	/// one.
	/// </summary>
	public Texture2D tempTex;

	/// <summary>
	/// Base folder set in Start. The Gallery subfolder is created under it.
	/// </summary>
	private string appDataPath;

	/// <summary>
	/// Full paths of the PNG files found in the Gallery folder. Every id passed to the getters is
	/// an index into this array.
	/// </summary>
	private string[] _galleryImages;
	public static GetFiles INSTANCE;
	/// <summary>
	/// Updated together with every rescan of _galleryImages.
	/// </summary>
	public static int galleryImageCount = 0;

	// Use this for initialization
	void Start () {
		INSTANCE =this;
		TestScreenGalleryPath ();
		// On iPhone the base is two levels above the data path, then Documents. On other platforms
		// it is persistentDataPath.
		if( Application.platform == RuntimePlatform.IPhonePlayer ){
			appDataPath = Application.dataPath + "/../../Documents/";
		} else {
			appDataPath = Application.persistentDataPath + "/";
		}
		_galleryImages = GetGalleryImages( GetGalleryPath (appDataPath));

		galleryImageCount = _galleryImages.Length;
	}

	public static void removeFileById (int id) {
		INSTANCE._removeFileById (id);
	}

	public void _removeFileById (int id) {
		// After the delete the folder is rescanned, so every file after id moves down one index.
		// An id outside the array throws before anything is deleted.
		File.Delete (_galleryImages[id]);
		_galleryImages = GetGalleryImages( GetGalleryPath (appDataPath));

		galleryImageCount = _galleryImages.Length;
	}

	public static void reload () {
		INSTANCE.reloadImageArray ();
	}

	void reloadImageArray () {
		_galleryImages = GetGalleryImages( GetGalleryPath (appDataPath));

		galleryImageCount = _galleryImages.Length;
		// Reloading also moves the gallery screen back to the first image.
		Galery.activeImageId = 0; 
	}

	// Save to Gallery folder
	public static void saveImageToGallery (Texture2D image, string imageName, int colorId, int cakeColorId, int plateId, int plateColorId, int zigColorId, int modelType, int model3d_1, int model3d_2) {
		// Eight fields are appended, each as "_" plus the value, with values below 10 padded to
		// two digits. For example, colorId 3 gives "_03" and 12 gives "_12". For values 0–99, the
		// name ends in 24 field characters plus ".png".
		string fileName = imageName;
		if (colorId < 10) {
			fileName = fileName + "_0" + colorId;
		} else {
			fileName = fileName + "_" + colorId;
		}
		if (cakeColorId < 10) {
			fileName = fileName + "_0" + cakeColorId;
		} else {
			fileName = fileName + "_" + cakeColorId;
		}
		if (plateId < 10) {
			fileName = fileName + "_0" + plateId;
		} else {
			fileName = fileName + "_" + plateId;
		}
		if (plateColorId < 10) {
			fileName = fileName + "_0" + plateColorId;
		} else {
			fileName = fileName + "_" + plateColorId;
		}
		if (zigColorId < 10) {
			fileName = fileName + "_0" + zigColorId;
		} else {
			fileName = fileName + "_" + zigColorId;
		}
		if (modelType < 10) {
			fileName = fileName + "_0" + modelType;
		} else {
			fileName = fileName + "_" + modelType;
		}
		if (model3d_1 < 10) {
			fileName = fileName + "_0" + model3d_1;
		} else {
			fileName = fileName + "_" + model3d_1;
		}
		if (model3d_2 < 10) {
			fileName = fileName + "_0" + model3d_2;
		} else {
			fileName = fileName + "_" + model3d_2;
		}
		INSTANCE.SaveTextureToFile (image, INSTANCE.GetGalleryPath (INSTANCE.appDataPath) + fileName + ".png"); 
	}

	// Save to AppData
	public static void saveImage (Texture2D image, string imageName) {
		// Written straight into persistentDataPath, outside the Gallery folder, so
		// GetGalleryImages does not list it.
		INSTANCE.SaveTextureToFile (image, Application.persistentDataPath + "/" + imageName + ".png"); 
	}

	// get Last ScreenShoot
	public static Texture2D getScreenShoot () {
		// LoadImage replaces the 1024 × 1024 size with the size of the file. A new texture is made
		// on each call.
		Texture2D updatedTex = new Texture2D (1024, 1024, TextureFormat.ARGB32, false, false);
		byte[] fileData;
		fileData = File.ReadAllBytes (AndroidPlugin.LAST_SCREEN_NAME);
		updatedTex.LoadImage (fileData);
		return updatedTex;
	}

	public static void deleteScreenShoot () {
		File.Delete (AndroidPlugin.LAST_SCREEN_NAME);
	}

	public static Texture2D getGalleryImage (int id) {
		return INSTANCE.getImage (INSTANCE._galleryImages [id]);
	}

	public static int getGalleryImageColor (int id) {
		string str = INSTANCE._galleryImages [id];
		// The suffix is eight "_NN" fields plus ".png", 28 characters in all, so the first field
		// starts 27 from the end and each later one 3 closer (24, 21, down to 6). This holds only
		// while every stored value is 0–99. If the two characters are not a number, TryParse
		// leaves intVal at 0.
		string intStr = str.Substring (str.Length-27, 2);
		int intVal = 0;
		if (int.TryParse (intStr, out intVal)) {
			intVal = int.Parse(intStr);
		}

		return intVal;
	}

	public static int getGalleryCakeColor (int id) {
		string str = INSTANCE._galleryImages [id];
		string intStr = str.Substring (str.Length-24, 2);
		int intVal = 0;
		if (int.TryParse (intStr, out intVal)) {
			intVal = int.Parse(intStr);
		}

		return intVal;
	}

	public static int getGalleryPlate (int id) {
		string str = INSTANCE._galleryImages [id];
		string intStr = str.Substring (str.Length-21, 2);
		int intVal = 0;
		if (int.TryParse (intStr, out intVal)) {
			intVal = int.Parse(intStr);
		}

		return intVal;
	}

	public static int getGalleryPlateColor (int id) {
		string str = INSTANCE._galleryImages [id];
		string intStr = str.Substring (str.Length-18, 2);
		int intVal = 0;
		if (int.TryParse (intStr, out intVal)) {
			intVal = int.Parse(intStr);
		}

		return intVal;
	}

	public static int getGalleryZigColor (int id) {
		string str = INSTANCE._galleryImages [id];
		string intStr = str.Substring (str.Length-15, 2);
		int intVal = 0;
		if (int.TryParse (intStr, out intVal)) {
			intVal = int.Parse(intStr);
		}

		return intVal;
	}

	public static int getModelType (int id) {
		string str = INSTANCE._galleryImages [id];
		string intStr = str.Substring (str.Length-12, 2);
		int intVal = 0;
		if (int.TryParse (intStr, out intVal)) {
			intVal = int.Parse(intStr);
		}

		return intVal;
	}


	public static int getModel3D_1 (int id) {
		string str = INSTANCE._galleryImages [id];
		string intStr = str.Substring (str.Length-9, 2);
		int intVal = 0;
		if (int.TryParse (intStr, out intVal)) {
			intVal = int.Parse(intStr);
		}

		return intVal;
	}

	public static int getModel3D_2 (int id) {
		string str = INSTANCE._galleryImages [id];
		string intStr = str.Substring (str.Length-6, 2);
		int intVal = 0;
		if (int.TryParse (intStr, out intVal)) {
			intVal = int.Parse(intStr);
		}

		return intVal;
	}


	/// <summary>
	/// Reuses tempTex, so a texture returned by an earlier getGalleryImage call is destroyed by the
	/// next call.
	/// </summary>
	Texture2D getImage (string imagePath) {
		if (tempTex) {

			Destroy (tempTex);
		}
		tempTex = new Texture2D (1024, 1024, TextureFormat.ARGB32, false, false);
		byte[] fileData = File.ReadAllBytes (imagePath);
		tempTex.LoadImage (fileData);
		return tempTex;
	}

	void TestScreenGalleryPath () {

	}

	string GetGalleryPath(string appPath) {
        if (!Directory.Exists(appPath + "Gallery/")) {
           Directory.CreateDirectory(appPath + "Gallery/");
		}

        // Returns the Gallery subfolder of appDataPath with a trailing slash, creating the folder
        // first if it is missing.
        return appDataPath + "Gallery/";
    }

    string[] GetGalleryImages(string galleryPath) {
        
        // Lists only .png files in the folder itself, not in subfolders. The array is not sorted
        // here, so ids follow the order Directory.GetFiles returns.
        string[] pngFilesInGallery = Directory.GetFiles(galleryPath, "*.png");

        return pngFilesInGallery;
    }

    private void SaveTextureToFile(Texture2D texture, string fileName) {
		Debug.Log ("SaveTextureToFile " + fileName);

		// Overwrites any file with the same name, then shows the confirmation alert through
		// Plugin.
		File.WriteAllBytes(fileName, texture.EncodeToPNG() );

        Plugin.ShowInfoAlert (string.Empty, "Your donut has been added to the 3D gallery.", "Ok");
    }

	// Update is called once per frame
	void Update () {
	
	}
}
