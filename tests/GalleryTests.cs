/*
 * Covers the 3D gallery. Saving writes the decal as a PNG into the data folder's Gallery, named by
 * a 14-digit stamp and the design's settings, and browsing, deleting, the options menu and
 * screenshots then work from those files. Seeded writes such files directly so that a new Game
 * finds them, Open taps the gallery button and waits, and helpers read the shown glaze, the drawn
 * arrows and the model's look back from the scene.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class GalleryTests
{
	[Fact]
	public void SaveWritesTheDecorationNamedBySettingsAndClearsTheFlags()
	{
		Game game = new Game().Make();
		// The file name carries these as 03_11_04_13_07_02_05_19: glaze 3, cake 11, the octagon
		// plate as 04, plate colour 12 written as 13, frosting 7, the full model as 02, toppings 5
		// and 19.
		Design(3, 11, Core.PLATE_OCTAGON_TYPE, 12, 7, Core.FULL_TYPE, 5, 19);
		Texture2D decal = Paint();
		game.Tap(384, 869);
		// Answering No writes no file.
		game.No();
		Assert.Empty(Files(game));
		game.Tap(384, 869);
		game.Yes();
		string file = Assert.Single(Files(game));
		Assert.Matches(@"^\d{14}_03_11_04_13_07_02_05_19\.png$", Path.GetFileName(file));
		// The file holds exactly the PNG of the painted decal.
		Assert.Equal(decal.EncodeToPNG(), File.ReadAllBytes(file));
		Assert.True(game.Has("[toast] Your cake has been added") && game.Has("has been added to the 3D gallery"));
		Assert.False(Core.CHANGED || Core.EDITED);
		Assert.Empty(game.Buttons("GUI_Share"));
	}

	[Fact]
	public void EmptyGalleryAlertsAndTheButtonWorksAgain()
	{
		Game game = new Game();
		game.Tap(200, 300);
		game.Yes();
		game.Tap(200, 300);
		Assert.Equal(2, game.Lines.Count(l => l.Contains("Your 3D gallery is empty")));
		Assert.False(Core.galleryButtonBlock);
	}

	[Fact]
	public void OpenAfterARestartShowsTheSavedDesign()
	{
		Game game = new Game().Make();
		Design(3, 11, Core.PLATE_OCTAGON_TYPE, 12, 7, Core.FULL_TYPE, 5, 19);
		byte[] decal = Paint().EncodeToPNG();
		game.Tap(384, 869);
		game.Yes();
		string look = Look();
		game = game.Restart();
		// After the restart the model is the tire again, so opening the gallery has to bring back
		// the saved look, the painted decal and the model at the origin.
		Assert.Equal(Core.TIRE_TYPE, Core.ACTIVE_MODEL_TYPE);
		Open(game);
		Assert.Equal(look, Look());
		Assert.Equal(decal, Decal().EncodeToPNG());
		Assert.Equal(Vector3.zero, GameObject.Find("Model").transform.position);
		Assert.True(Galery.visible);
		Assert.False(Core.galleryButtonBlock);
	}

	[Fact]
	public void ArrowsBrowseAndIgnoreAPressWhileSliding()
	{
		Game game = Seeded("01_00_02_05_01_01_01_01", "06_00_02_09_02_02_02_02");
		string[] files = Files(game);
		Open(game);
		// The gallery opens on the first file.
		Assert.Equal(Glaze(files[0]), Shown());
		Assert.Equal(new[] { "Textures/GUI/iconNextTexture" }, Arrows());
		game.Tap(708, 909);
		// The previous tap comes while the slide to the second design is still running, so it is
		// ignored and the gallery ends on image 1.
		game.Tap(60, 909);
		game.Wait(1.5f);
		Assert.Equal(1, Galery.activeImageId);
		Assert.Equal(Glaze(files[1]), Shown());
		// On the last design only the previous arrow is drawn.
		Assert.Equal(new[] { "Textures/GUI/iconPreviousTexture" }, Arrows());
		game.Tap(60, 909);
		game.Wait(1.5f);
		Assert.Equal(Glaze(files[0]), Shown());
	}

	// the design before the deleted one comes back whole, plate colour too
	[Fact]
	public void TrashDeletesAndShowsTheDesignBeforeOrLeaves()
	{
		Game game = Seeded("01_00_02_05_01_01_01_01", "06_00_02_09_02_02_02_02");
		string[] files = Files(game);
		Open(game);
		Assert.Empty(game.Buttons("GUI_Share"));
		game.Tap(708, 909);
		game.Wait(1.5f);
		game.Tap(384, 909);
		game.No();
		Assert.Equal(2, Files(game).Length);
		game.Tap(384, 909);
		game.Yes();
		game.Tap(384, 909);   // a second delete while the first slides
		game.Yes();
		game.Wait(1.5f);
		// Only the second file was deleted.
		Assert.Equal(new[] { files[0] }, Files(game));
		Assert.Equal(Glaze(files[0]), Shown());
		// For 01012024120000_01_00_02_05_..., the fifth part, 05, names plate-texture-5.
		string plate = Path.GetFileName(files[0]).Split('_')[4];
		Assert.Equal("Textures/Plate/plate-texture-" + int.Parse(plate), GameObject.Find("Plate").renderer.material.mainTexture.name);
		game.Tap(384, 909);
		game.Yes();
		// Deleting the last design closes the gallery and brings back the start screen's three
		// buttons.
		game.Wait(2.5f);
		Assert.Empty(Files(game));
		Assert.Empty(game.Buttons("GUI_Galery"));
		Assert.Equal(3, game.Buttons("GUI_StartScreen").Count);
	}

	[Fact]
	public void OptionsSwitchTheMusicAndMenuLeaves()
	{
		Game game = Seeded("01_00_02_05_01_01_01_01");
		Open(game);
		// The tap at 50,50 opens the menu; 50,230 toggles the music, stored as OFF in PlayerPrefs;
		// 50,140 goes back to the start menu.
		game.Tap(50, 50);
		game.Tap(50, 230);
		Assert.False(Library.sound);
		Assert.Equal("OFF", PlayerPrefs.GetString("back_sound"));
		game.Tap(50, 230);
		Assert.True(Library.sound);
		game.Tap(50, 140);
		game.Wait(2.5f);
		Assert.Empty(game.Buttons("GUI_Galery"));
		Assert.Equal(3, game.Buttons("GUI_StartScreen").Count);
		Assert.True(game.Has("[view] Back To Start Menu") && game.Has("[ad] interstitial") && PromoIcon.VISIBLE);
	}

	// the share-sheet button and the photo-gallery button above the trash
	[Theory]
	[InlineData(184, "[share] Happy Easter!")]
	[InlineData(584, "[toast] Your egg has been added to the photo gallery")]
	public void ScreenshotIsTakenWithoutTheMenuAndShared(float x, string shared)
	{
		Game game = Seeded("01_00_02_05_01_01_01_01");
		Open(game);
		// While the shot is taken, the app icon is drawn and the top row of gallery buttons is
		// hidden; the share follows about 2 s later, and after that the buttons return.
		game.Tap(x, 799);
		game.Wait(0.6f);
		string shot = Path.Combine(game.Data, "Screenshot.png");
		Assert.True(File.Exists(shot));
		Assert.Contains(game.Textures(), t => t.Texture == "Textures/GUI/appIcon");
		Assert.DoesNotContain(game.Buttons("GUI_Galery"), b => b.Rect.y < 100);
		Assert.False(game.Has(shared));
		game.Wait(2);
		Assert.True(game.Has(shared));
		// The button at 584 copies the shot into PhotoGallery, while the one at 184 shares the
		// screenshot file itself.
		Assert.True(game.Has(x > 384 ? "[gallery] " + Path.Combine(game.Data, "PhotoGallery", "Screenshot.png") : shot));
		game.Wait(1);
		Assert.DoesNotContain(game.Textures(), t => t.Texture == "Textures/GUI/appIcon");
		Assert.Contains(game.Buttons("GUI_Galery"), b => b.Rect.y < 100);
	}

	// a new Game with designs already in its Gallery folder, named as GetFiles names them
	static Game Seeded(params string[] settings)
	{
		Game game = new Game();
		for (int i = 0; i < settings.Length; i++)
			File.WriteAllBytes(Path.Combine(game.Data, "Gallery", "0101202412000" + i + "_" + settings[i] + ".png"), new Texture2D(4, 4).EncodeToPNG());
		return game;
	}

	static void Open(Game game)
	{
		game.Tap(200, 300);
		game.Wait(3.5f);
	}

	static string[] Files(Game game) { return Directory.GetFiles(Path.Combine(game.Data, "Gallery"), "*.png"); }

	// the design on screen, set as the menus set it
	static void Design(int glaze, int cake, string plate, int plateColor, int zigzag, string model, int topping1, int topping2)
	{
		Core.GLAZE_COLOR = glaze;
		Core.CAKE_COLOR = cake;
		Core.ACTIVE_PLATE_MODEL_TYPE = plate;
		Core.PLATE_COLOR = plateColor;
		Core.ACTIVE_MODEL3D_1 = topping1;
		Core.ACTIVE_MODEL3D_2 = topping2;
		ModelCore.showModelFast(model);
		ModelCore.showFastZigZag(zigzag);
		ColorScreen.selectCakeTextureFast(cake);
		Plate_Core.changeFastPlateModel(plate);
		// The plate colour is passed plus one, as the plate texture numbers run.
		Plate_Core.changeFastPlateColor(plateColor + 1);
		Models3D.show_model(topping1, topping2);
	}

	static Texture2D Decal() { return GameObject.Find("Model").renderer.material.GetTexture("_DecalTex2") as Texture2D; }

	static Texture2D Paint()
	{
		Texture2D decal = Decal();
		// One opaque red pixel and one half-transparent blue pixel make the decal differ from a
		// blank one; EDITED marks the design as painted.
		decal.SetPixels(10, 20, 1, 1, new[] { new Color(1, 0, 0, 1) });
		decal.SetPixels(200, 100, 1, 1, new[] { new Color(0, 0, 1, 0.5f) });
		decal.Apply();
		Core.EDITED = true;
		return decal;
	}

	// meshes and textures of the model, plate and toppings, the decorations aside
	static string Look()
	{
		string s = "";
		foreach (string name in new[] { "Model", "Plate", "rose", "cherry", "citrus", "wafer" })
		{
			Renderer r = GameObject.Find(name).renderer;
			if (!r.enabled) continue;
			s += name + " " + r.GetComponent<MeshFilter>().mesh.name + " " + r.transform.localPosition;
			// Decal slots are left out because the decal is compared on its own.
			foreach (var slot in r.material.Slots.Where(k => !k.Key.StartsWith("_DecalTex")).OrderBy(k => k.Key))
				s += " " + slot.Key + "=" + slot.Value.name;
			s += "; ";
		}
		return s;
	}

	static string Shown() { return GameObject.Find("Model").renderer.material.mainTexture.name; }

	static string Glaze(string file)
	{
		string[] f = Path.GetFileNameWithoutExtension(file).Split('_');
		// For ..._01_00_02_05_01_01_01_01 the glaze part is 01 and the model part is 01, not 02,
		// giving Textures/Glaze/tire-glaze-1.
		return "Textures/Glaze/" + (f[6] == "02" ? "full" : "tire") + "-glaze-" + int.Parse(f[1]);
	}

	static string[] Arrows()
	{
		// Drawn textures whose names start with Textures/GUI/icon, such as the next and previous
		// arrows, in drawing order.
		return PlayerLoop.Drawn.Where(d => d.Texture != null && d.Texture.StartsWith("Textures/GUI/icon")).Select(d => d.Texture).ToArray();
	}
}
