/*
 * Drives a gallery screen that shows saved donut designs one at a time, sliding models out and
 * back in with iTween while the shown design is swapped off screen. Each action starts a chain
 * whose steps are joined by iTween "oncomplete" callbacks named as strings and sent to this
 * gameObject: initScreen to galleryShowScreen to showGalleryScreenComplete, showNext to
 * updateGalleryTexture and showPrew to updateGalleryTexture2 (both ending in
 * updateGalleryTextureComplete), and removeImage to removeStep1, removeStep2 and
 * removeStep2Complete. The static flag available blocks navigation and delete while a chain runs.
 * activeImageId indexes the GetFiles list, and a value equal to the image count means a blank
 * slot.
 */
using System.Collections;
using UnityEngine;

public class Galery : MonoBehaviour {

	/// <summary>
	/// The model slid left and right when browsing. Its position at the start of each move is
	/// stored in rootPosition, and every browse move returns it there.
	/// </summary>
	public GameObject rootModel;

	/// <summary>
	/// Moved off and back on screen by the opening and delete animations, using rootModel's
	/// position as its reference point.
	/// </summary>
	public GameObject donutObject;
	/// <summary>
	/// Its material receives the saved image in the _DecalTex2 slot. For the blank slot both decal
	/// slots are cleared.
	/// </summary>
	public GameObject donutModel;

	/// <summary>
	/// Set only when the opening animation finishes, and cleared when leaving to the start screen.
	/// </summary>
	public static bool visible = false;
	/// <summary>
	/// Lock shared by the navigation and delete chains: a chain sets it false when it starts, and
	/// its last callback sets it true. Requests checked against it are ignored while it is false.
	/// </summary>
	public static bool available = true;

	/// <summary>
	/// Index into the GetFiles list, from 0 up to galleryImageCount, where galleryImageCount itself
	/// is the blank slot after the last design. GetFiles.reloadImageArray also resets it to 0.
	/// </summary>
	public static int activeImageId;

	/// <summary>
	/// Set in Start, so the static entry points below fail if they are called before this component
	/// has started.
	/// </summary>
	public static Galery INSTANCE;

	private Vector3 rootPosition;

	// Use this for initialization
	void Start () {
		INSTANCE = this;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public static void show () {
		INSTANCE.initScreen ();
	}

	public void initScreen () {
		GUI_Galery.show ();

		// Reload Gallery
		GetFiles.reload ();
		// GetFiles.reload already sets this to 0. The screen opens on the first design either way.
		activeImageId = 0;

		// Reopening the screen reopens the lock even if an earlier chain left it false.
		available = true;

		// Calculate start Position
		rootPosition = new Vector3 (rootModel.transform.position.x, rootModel.transform.position.y, rootModel.transform.position.z);


		Hashtable args = iTween.Hash ();
		// Sends donutObject three browse offsets (1.5 × 2) left of rootModel's x over three
		// CHANGE_SPEED units. For example, with changeTargetX 2 and root x 0 it goes to -6.
		// galleryShowScreen then swaps the content while it is off screen.
		args.Add ("x", rootPosition.x - (Core.changeTargetX * 1.5f * 2f));
		args.Add ("y", rootPosition.y);
		args.Add ("z", rootPosition.z);
		args.Add ("time", Core.CHANGE_SPEED * 3);
		args.Add ("delay", Core.CHANGE_DELAY);
		// iTween calls the named method on the oncompletetarget object, so renaming
		// galleryShowScreen means changing this string too.
		args.Add ("oncomplete", "galleryShowScreen");
		args.Add ("oncompletetarget", gameObject);
		args.Add ("EaseType", "easeInQuad");
		iTween.MoveTo (donutObject.gameObject, args);
	}

	/// <summary>
	/// Runs once donutObject is off screen. It fills the models from the file at activeImageId, or
	/// blanks them when the index is past the last image (an empty gallery has count 0, so index 0
	/// is blank). It then slides donutObject back to rootPosition.
	/// </summary>
	public void galleryShowScreen () {
		// Show First Donut
		// Select First Blank

		if (GetFiles.galleryImageCount > activeImageId) {
			// Each setting is a two-digit field parsed from the file name by GetFiles. The model
			// and plate type fields go through Core lookups before use.
			ModelCore.showModelFast (Core.getModelTypeId ( GetFiles.getModelType (activeImageId)) );
			Plate_Core.changeFastPlateModel (Core.getPlateTypeId (GetFiles.getGalleryPlate (activeImageId)) );
			Plate_Core.changeFastPlateColor ( GetFiles.getGalleryPlateColor (activeImageId) );
			ModelCore.showFastZigZag (GetFiles.getGalleryZigColor(activeImageId) );


			donutModel.renderer.material.SetTexture ("_DecalTex2", GetFiles.getGalleryImage (activeImageId));
			ColorScreen.changeTextureFast (GetFiles.getGalleryImageColor(activeImageId) );
			ColorScreen.selectCakeTextureFast ( GetFiles.getGalleryCakeColor( activeImageId) );

			Models3D.show_model( GetFiles.getModel3D_1( activeImageId), GetFiles.getModel3D_2( activeImageId));

			Plate_Core.ChangeModelFast (Core.getModelTypeId ( GetFiles.getModelType(activeImageId)) );
		} else {
			ModelCore.showFastZigZag (0);
			// Both decal slots are cleared here, while the filled branch sets only _DecalTex2.
			donutModel.renderer.material.SetTexture ("_DecalTex", Library.CLEAR_TEXTURE);
			donutModel.renderer.material.SetTexture ("_DecalTex2", Library.CLEAR_TEXTURE);
			ColorScreen.changeTextureFast (0);
			ColorScreen.selectCakeTextureFast (0);

			Models3D.show_model (0, 0);

			Plate_Core.ChangeModelFast (Core.TIRE_TYPE);


			//show blank
		}

		Hashtable args = iTween.Hash ();
		args.Clear ();
		args.Add ("x", rootPosition.x);
		args.Add ("y", rootPosition.y);
		args.Add ("z", rootPosition.z);
		// The return takes twice CHANGE_SPEED, eased out, against three times for the exit.
		args.Add ("time", Core.CHANGE_SPEED * 2);
		args.Add ("delay", Core.CHANGE_DELAY);
		args.Add ("oncomplete", "showGalleryScreenComplete");
		args.Add ("oncompletetarget", gameObject);
		args.Add ("EaseType", "easeOutQuad");
		iTween.MoveTo (donutObject.gameObject, args);
	}

	public void showGalleryScreenComplete() {
		visible = true;
	}

	/// <summary>
	/// The check allows a step from the last image onto the blank slot (index equal to count) but
	/// not past it. A refused call only clears GUI_Galery.ACTIVE.
	/// </summary>
	public void showNext () {
		if (activeImageId < GetFiles.galleryImageCount && available) {
			available = false;
			GUI_Galery.ACTIVE = true;

			activeImageId ++;

			// Calculate start Position
			rootPosition = new Vector3 (rootModel.transform.position.x, rootModel.transform.position.y, rootModel.transform.position.z);

			Hashtable args = iTween.Hash ();
			// The root slides left by 1.5 × changeTargetX from its current position, which was
			// just stored as rootPosition so later steps can return to it.
			args.Add ("x", rootPosition.x - (Core.changeTargetX * 1.5f));
			args.Add ("y", rootPosition.y);
			args.Add ("z", rootPosition.z);
			args.Add ("time", Core.CHANGE_SPEED);
			args.Add ("delay", Core.CHANGE_DELAY);
			args.Add ("oncomplete", "updateGalleryTexture");
			args.Add ("oncompletetarget", gameObject);
			args.Add ("EaseType", "easeInQuad");
			iTween.MoveTo (rootModel, args);
		} else {
			GUI_Galery.ACTIVE = false;
		}
	}

	public void updateGalleryTexture () {
		// Snaps the root to the opposite side before the content swap, so it slides back in from
		// the right. With rootPosition.x 0 and changeTargetX 2, it moves out to -3, jumps to +3
		// and returns to 0.
		rootModel.transform.position = new Vector3(rootPosition.x + (Core.changeTargetX * 1.5f), rootPosition.y, rootPosition.z);

		// The blank slot gets the cleared blank model, as in galleryShowScreen.
		if (GetFiles.galleryImageCount > activeImageId) {
			ModelCore.showModelFast (Core.getModelTypeId ( GetFiles.getModelType (activeImageId)) );
			Plate_Core.changeFastPlateModel (Core.getPlateTypeId (GetFiles.getGalleryPlate (activeImageId)) );
			Plate_Core.changeFastPlateColor ( GetFiles.getGalleryPlateColor (activeImageId) );
			ModelCore.showFastZigZag (GetFiles.getGalleryZigColor( activeImageId) );

			donutModel.renderer.material.SetTexture ("_DecalTex2", GetFiles.getGalleryImage (activeImageId));
			ColorScreen.changeTextureFast (GetFiles.getGalleryImageColor( activeImageId) );
			ColorScreen.selectCakeTextureFast ( GetFiles.getGalleryCakeColor(activeImageId) );

			Models3D.show_model( GetFiles.getModel3D_1( activeImageId), GetFiles.getModel3D_2( activeImageId));

			Plate_Core.ChangeModelFast ( Core.getModelTypeId ( GetFiles.getModelType (activeImageId) ) );
		} else {
			ModelCore.showFastZigZag (0);
			donutModel.renderer.material.SetTexture ("_DecalTex", Library.CLEAR_TEXTURE);
			donutModel.renderer.material.SetTexture ("_DecalTex2", Library.CLEAR_TEXTURE);
			ColorScreen.changeTextureFast (0);
			ColorScreen.selectCakeTextureFast (0);

			Models3D.show_model (0, 0);

			Plate_Core.ChangeModelFast (Core.TIRE_TYPE);
		}

		Hashtable args = iTween.Hash ();
		args.Add ("x", rootPosition.x);
		args.Add ("y", rootPosition.y);
		args.Add ("z", rootPosition.z);
		args.Add ("time", Core.CHANGE_SPEED);
		args.Add ("delay", Core.CHANGE_DELAY);
		args.Add ("oncomplete", "updateGalleryTextureComplete");
		args.Add ("oncompletetarget", gameObject);
		args.Add ("EaseType", "easeInQuad");
		iTween.MoveTo (rootModel, args);
	}

	/// <summary>
	/// Last step of both browse chains: reopens the lock and clears GUI_Galery.ACTIVE.
	/// </summary>
	public void updateGalleryTextureComplete () {
		available = true;
		GUI_Galery.ACTIVE = false;
	}

	public void showPrew () {
		// Stops at index 0. Once the lock is taken, GUI_Galery.ACTIVE is set before the move
		// begins.
		if (activeImageId > 0 && available == true) {
			GUI_Galery.ACTIVE = true;
			available = false;

			activeImageId --;

			// Calculate start Position
			rootPosition = new Vector3 (rootModel.transform.position.x, rootModel.transform.position.y, rootModel.transform.position.z);

			Hashtable args = iTween.Hash ();
			args.Add ("x", rootPosition.x + (Core.changeTargetX * 1.5f));
			args.Add ("y", rootPosition.y);
			args.Add ("z", rootPosition.z);
			args.Add ("time", Core.CHANGE_SPEED);
			args.Add ("delay", Core.CHANGE_DELAY);
			args.Add ("oncomplete", "updateGalleryTexture2");
			args.Add ("oncompletetarget", gameObject);
			args.Add ("EaseType", "easeInQuad");
			iTween.MoveTo (rootModel, args);
		} else {
			GUI_Galery.ACTIVE = false;
		}
	}

	public void updateGalleryTexture2 () {
		// Mirror of updateGalleryTexture. The root left through the right side, so it reappears on
		// the left at rootPosition.x - 1.5 × changeTargetX.
		rootModel.transform.position = new Vector3(rootPosition.x - (Core.changeTargetX * 1.5f), rootPosition.y, rootPosition.z);

		// showPrew starts from at most galleryImageCount and decrements. With an unchanged gallery
		// this index is therefore at most count - 1, and only the filled branch is present.
		if (GetFiles.galleryImageCount > activeImageId) {
			ModelCore.showModelFast (Core.getModelTypeId ( GetFiles.getModelType (activeImageId)) );
			Plate_Core.changeFastPlateModel (Core.getPlateTypeId (GetFiles.getGalleryPlate (activeImageId)) );
			Plate_Core.changeFastPlateColor ( GetFiles.getGalleryPlateColor (activeImageId) );
			ModelCore.showFastZigZag (GetFiles.getGalleryZigColor( activeImageId) );

			donutModel.renderer.material.SetTexture ("_DecalTex2", GetFiles.getGalleryImage (activeImageId));
			ColorScreen.changeTextureFast (GetFiles.getGalleryImageColor( activeImageId) );
			ColorScreen.selectCakeTextureFast ( GetFiles.getGalleryCakeColor(activeImageId) );

			Models3D.show_model( GetFiles.getModel3D_1( activeImageId), GetFiles.getModel3D_2( activeImageId));

			Plate_Core.ChangeModelFast ( Core.getModelTypeId ( GetFiles.getModelType (activeImageId) ) );
		}

		Hashtable args = iTween.Hash ();
		args.Add ("x", rootPosition.x);
		args.Add ("y", rootPosition.y);
		args.Add ("z", rootPosition.z);
		args.Add ("time", Core.CHANGE_SPEED);
		args.Add ("delay", Core.CHANGE_DELAY);
		args.Add ("oncomplete", "updateGalleryTextureComplete");
		args.Add ("oncompletetarget", gameObject);
		args.Add ("EaseType", "easeInQuad");
		iTween.MoveTo (rootModel, args);
	}

	// Buttonaction!
	public static void goToStartMenu () {
		INSTANCE.backToStart ();
	}

	void backToStart () {
		// The callback name goToStart is passed as a string together with this gameObject, so
		// renaming goToStart means changing this string too.
		GUI_Drawer.showPosition (0, 0.5f, "goToStart", gameObject, 0f);
	}

	void goToStart () {
		visible = false;
		GUI_Galery.hide ();
		GUI_StartScreen.show ();
	}

	/// <summary>
	/// Deletes the design at activeImageId. Calls made while an animation runs, or on the blank slot
	/// (an empty gallery), do nothing.
	/// </summary>
	public void removeImage () {
		if (GetFiles.galleryImageCount > activeImageId) {
			if (available) {
				// With one image left there is nothing to slide to. The file is deleted, the index
				// becomes -1, and control returns to the start menu without an animation or the
				// lock.
				if (GetFiles.galleryImageCount == 1) {
					GetFiles.removeFileById (activeImageId);
					activeImageId --;

					GUI_Galery.ACTIVE = false;
					GUI_StartScreen.backToStartMenu ();
				} else {
					available = false;
					// Calculate start Position
					rootPosition = new Vector3 (rootModel.transform.position.x, rootModel.transform.position.y, rootModel.transform.position.z);


					Hashtable args = iTween.Hash ();
					// Same slide-out as showNext, but applied to donutObject and measured from
					// rootModel's position.
					args.Add ("x", rootPosition.x - (Core.changeTargetX * 1.5f));
					args.Add ("y", rootPosition.y);
					args.Add ("z", rootPosition.z);
					args.Add ("time", Core.CHANGE_SPEED);
					args.Add ("delay", Core.CHANGE_DELAY);
					args.Add ("oncomplete", "removeStep1");
					args.Add ("oncompletetarget", gameObject);
					args.Add ("EaseType", "easeInQuad");
					iTween.MoveTo (donutObject.gameObject, args);
				}
			}
		}
	}

	/// <summary>
	/// Deletes the file, then steps back one index, clamped at 0. With count 3 and index 2, this
	/// leaves count 2 and index 1. Index 0 stays 0 and shows what was index 1, since the delete
	/// rescans the list and shifts later files down.
	/// </summary>
	void removeStep1 () {
		GetFiles.removeFileById (activeImageId);
		activeImageId --;
		if (activeImageId < 0) {
			activeImageId = 0;
		}


		if (GetFiles.galleryImageCount > activeImageId) {
			ModelCore.showModelFast (Core.getModelTypeId ( GetFiles.getModelType (activeImageId)) );
			Plate_Core.changeFastPlateModel (Core.getPlateTypeId (GetFiles.getGalleryPlate (activeImageId)) );
			Plate_Core.changeFastPlateColor ( GetFiles.getGalleryPlateColor (activeImageId) );
			ModelCore.showFastZigZag (GetFiles.getGalleryZigColor( activeImageId) );

			donutModel.renderer.material.SetTexture ("_DecalTex2", GetFiles.getGalleryImage (activeImageId));
			ColorScreen.changeTextureFast (GetFiles.getGalleryImageColor( activeImageId) );
			ColorScreen.selectCakeTextureFast ( GetFiles.getGalleryCakeColor(activeImageId) );

			Models3D.show_model( GetFiles.getModel3D_1( activeImageId), GetFiles.getModel3D_2( activeImageId));

			Plate_Core.ChangeModelFast ( Core.getModelTypeId ( GetFiles.getModelType (activeImageId) ) );
		} else {
			ModelCore.showFastZigZag (0);
			donutModel.renderer.material.SetTexture ("_DecalTex", Library.CLEAR_TEXTURE);
			donutModel.renderer.material.SetTexture ("_DecalTex2", Library.CLEAR_TEXTURE);
			ColorScreen.changeTextureFast (1);
			ColorScreen.selectCakeTextureFast (1);

			Models3D.show_model (0, 0);

			Plate_Core.ChangeModelFast (Core.TIRE_TYPE);


			//show blank
		}

		// Called directly rather than as an iTween callback, so the return slide starts as soon as
		// the content is swapped.
		removeStep2 ();
	}

	void removeStep2 () {
		Hashtable args = iTween.Hash ();
		args.Add ("x", rootPosition.x);
		args.Add ("y", rootPosition.y);
		args.Add ("z", rootPosition.z);
		args.Add ("time", Core.CHANGE_SPEED);
		args.Add ("delay", Core.CHANGE_DELAY);
		args.Add ("oncomplete", "removeStep2Complete");
		args.Add ("oncompletetarget", gameObject);
		args.Add ("EaseType", "easeOutQuad");
		iTween.MoveTo (donutObject.gameObject, args);

	}

	/// <summary>
	/// Final step of the delete chain: reopens the lock.
	/// </summary>
	public void removeStep2Complete () {
		available = true;
		GUI_Galery.ACTIVE = false;
	}
}
