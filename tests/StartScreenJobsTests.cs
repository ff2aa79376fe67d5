/*
 * Tests for the start screen and edit mode: the music and its saved setting, the Make button's
 * reset, paging the edit drawer by drags, brush pages and list scrolling, the back-to-menu dialog,
 * and scene reset on a second make. Each test drives a Game through taps, drags and waits. It then
 * checks Core, GUI_Drawer_Menu, camera and audio state, the logged view lines and the prefs file.
 * Turn relies on each drag moving the drawer one full screen width per page.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The start screen, making, the drawer pager, leaving edit mode, the music.
public class StartScreenJobsTests
{
	/// <summary>
	/// Reads a private AudioSource field of the SoundClass singleton by reflection to check whether
	/// that track is playing.
	/// </summary>
	static AudioSource Source(string field)
	{
		return (AudioSource)typeof(SoundClass).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(SoundClass.INSTANCE);
	}

	static void Turn(Game game, int pages)
	{
		// Each 400-pixel leftward drag turns one page, and the 0.7 second wait lets the slide
		// finish before the next drag.
		for (int i = 0; i < pages; i++) { game.Drag(600, 1000, 200, 1000); game.Wait(0.7f); }
	}

	[Fact]
	public void FirstStartPlaysTheMusicRestoresTheStarsAndOffersTheBonus()
	{
		string data = Path.Combine(Path.GetTempPath(), "treat-tests", System.Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(data);
		// The prefs file has no FIRST_RUN line, so this is a first start with a restored balance
		// of 321.
		File.WriteAllText(Path.Combine(data, "PlayerPrefs.txt"), "int STARS=321\n");
		Game game = new Game(data);
		Assert.True(Library.sound);
		Assert.True(Source("menuEngine").isPlaying);
		Assert.Equal(0.5f, SoundClass.INSTANCE.soundEmiter.emissionRate);
		Assert.Equal(321, Stars_Settings.STARS);
		Assert.True(Stars_Settings.DISPLAY_BONUS_VALUE);
		Assert.Single(game.Buttons("GUI_STARS"));
	}

	[Fact]
	public void MakeResetsEveryChoiceAndEntersEditModeAtTheModel()
	{
		Game game = new Game();
		Core.ACTIVE_MODEL_TYPE = Core.FULL_TYPE;
		Core.GLAZE_COLOR = 3;
		Core.ACTIVE_PLATE_MODEL_TYPE = Core.PLATE_SIMPLE_TYPE;
		Core.PLATE_COLOR = 2;
		Core.ZIG_ZAG_COLOR = 4;
		Material m = GameObject.Find("Model").renderer.material;
		Texture before = m.GetTexture("_DecalTex2");
		game.Tap(384, 680);
		game.Wait(1);
		// One second after the tap the drawer menu sits eight screen widths to the left, and after
		// five seconds more it is back at page 0.
		Assert.Equal(-8 * Screen.width, GUI_Drawer_Menu.getXPos());
		game.Wait(5);
		Assert.True(Core.EDIT_MODE);
		Assert.Equal(Core.TIRE_TYPE, Core.ACTIVE_MODEL_TYPE);
		Assert.Equal(Core.PLATE_SPINNED_TYPE, Core.ACTIVE_PLATE_MODEL_TYPE);
		// Every choice is reset to zero, so their sum must be 0.
		Assert.Equal(0, Core.GLAZE_COLOR + Core.PLATE_COLOR + Core.ZIG_ZAG_COLOR + ColorScreen.selectedTexture);
		Assert.NotSame(before, m.GetTexture("_DecalTex2"));
		Assert.Equal(Vector3.one, GameObject.Find("Donut").transform.localScale);
		Assert.True(Vector3.Distance(CameraMove.INSTANCE.modelPosition, Camera.main.transform.position) < 0.01f);
		Assert.True(ObjectCam.enabled);
		Assert.Equal(Screen.height - GUI_Drawer.pos3, GUI_Drawer.getYPos(), 0.01f);
		Assert.Equal(0, GUI_Drawer_Menu.getXPos());
		Assert.Equal(3, game.Buttons("GUI_Edit").Count);
		Assert.Empty(game.Buttons("GUI_StartScreen"));
		Assert.Contains("[view] Start Edit", game.Lines);
	}

	[Fact]
	public void DragsTurnOnePageEachWayAndShortOnesNone()
	{
		Game game = new Game().Make();
		int views = game.Lines.Count(l => l.StartsWith("[view]"));
		// A 15-pixel drag is too short to turn a page, so no new view line is logged.
		game.Drag(400, 1000, 385, 1000);
		game.Wait(0.7f);
		Assert.Equal(0, GUI_Drawer_Menu.getXPos());
		Assert.Equal(views, game.Lines.Count(l => l.StartsWith("[view]")));
		Turn(game, 1);
		Assert.Equal(-Screen.width, GUI_Drawer_Menu.getXPos());
		Assert.Equal("[view] Glaze", game.Lines.Last());
		game.Drag(200, 1000, 600, 1000);
		game.Wait(0.7f);
		Assert.Equal(0, GUI_Drawer_Menu.getXPos());
		Assert.Equal("[view] Model", game.Lines.Last());
	}

	[Fact]
	public void OnlyTheBrushPagesDrawWithTheirBrush()
	{
		Game game = new Game().Make();
		// After six turns the sixth page is not a brush page. Pages 7 and 8 set DRAW_MODE, and a
		// tap on page 7 marks the donut as edited.
		Turn(game, 6);
		Assert.False(Core.DRAW_MODE);
		Turn(game, 1);
		Assert.True(Core.DRAW_MODE);
		game.Tap(384, 512);
		Assert.True(Core.EDITED);
		Turn(game, 1);
		Assert.True(Core.DRAW_MODE);
		// Two rightward drags go back from page 8 to page 6, which clears DRAW_MODE.
		game.Drag(200, 1000, 600, 1000);
		game.Wait(0.7f);
		game.Drag(200, 1000, 600, 1000);
		game.Wait(0.7f);
		Assert.False(Core.DRAW_MODE);
	}

	// A drag that starts upwards locks the list pages 3, 5, 6, 7 in place and scrolls them; other pages follow the finger.
	[Theory]
	[InlineData(3, true)]
	[InlineData(4, false)]
	public void AVerticalStartScrollsOnlyTheListPages(int page, bool locked)
	{
		Game game = new Game().Make();
		Turn(game, page);
		PlayerLoop.MouseDown(400, 1000);
		PlayerLoop.Frame();
		for (int i = 1; i <= 8; i++)
		{
			// The first four moves go 80 pixels up and the next four go 80 pixels left, so the
			// drag starts vertical and then turns sideways.
			PlayerLoop.MouseMove(i <= 4 ? 400 : 400 - 20 * (i - 4), i <= 4 ? 1000 - 20 * i : 920);
			PlayerLoop.Frame();
		}
		Assert.Equal(locked, GUI_Drawer_Menu.getXPos() == -page * Screen.width);
		// Page 3 is checked through plate_color_Menu, whose scroll must have moved down.
		if (locked) Assert.True(GUI_Drawer_Menu.INSTANCE.plate_color_Menu.scrollViewVector.y > 0);
		PlayerLoop.MouseUp(320, 920);
		game.Wait(0.7f);
		// Locked or not, releasing after the 80-pixel sideways move leaves the drawer on the same
		// page.
		Assert.Equal(-page * Screen.width, GUI_Drawer_Menu.getXPos());
	}

	[Fact]
	public void MenuButtonAsksThenLeavesEditForTheStartScreen()
	{
		Game game = new Game().Make();
		Vector3 model = Camera.main.transform.position;
		game.Tap(50, 50);
		// Answering No keeps edit mode and leaves the camera where it was.
		game.No();
		game.Wait(1);
		Assert.True(Core.EDIT_MODE);
		Assert.Equal(model, Camera.main.transform.position);
		game.Tap(50, 50);
		Assert.Contains("[dialog] Back to the main menu", game.Lines.Last());
		game.Yes();
		game.Wait(2);
		Assert.False(Core.EDIT_MODE);
		Assert.Equal(Vector3.zero, GameObject.Find("Donut").transform.localScale);
		// Back on the start screen the donut is hidden by zero scale and the camera is at its
		// start position.
		Assert.Equal(new Vector3(0, 20, -10), Camera.main.transform.position);
		Assert.False(ObjectCam.enabled);
		Assert.True(GameObject.Find("Caption").renderer.enabled);
		Assert.Equal(3, game.Buttons("GUI_StartScreen").Count);
		Assert.Empty(game.Buttons("GUI_Edit"));
		Assert.True(game.Has("[ad] interstitial") && game.Has("[ad] promo icon"));
	}

	// showMakeComplete resets the model, frosting and plate in Core only; leaving puts the scene back to match.
	[Fact]
	public void MakingAgainShowsTheResetModelFrostingAndPlate()
	{
		Game game = new Game().Make();
		// The fast setters change the scene directly to a full model, frosting 3, a simple plate
		// and plate colour 5.
		ModelCore.showModelFast(Core.FULL_TYPE);
		ModelCore.showFastZigZag(3);
		Plate_Core.changeFastPlateModel(Core.PLATE_SIMPLE_TYPE);
		Plate_Core.changeFastPlateColor(5);
		game.Tap(50, 50);
		game.Yes();
		game.Wait(2);
		game.Make();
		GameObject model = GameObject.Find("Model"), plate = GameObject.Find("Plate");
		Assert.Same(ModelCore.INSTANCE.tireMesh, model.GetComponent<MeshFilter>().mesh);
		Assert.Equal("Textures/Zigzag/pancake-frosting-0", model.renderer.material.GetTexture("_ZigzagTex").name);
		Assert.Same(PlateLibrary.INSTANCE.plate2Mesh, plate.GetComponent<MeshFilter>().mesh);
		// Plate colour 0 uses the one-based plate-texture-1 and plate-shadow-1 textures.
		Assert.Equal("Textures/Plate/plate-texture-1", plate.renderer.material.mainTexture.name);
		Assert.Equal("Textures/Plate/plate-shadow-1", GameObject.Find("PlateShadow").renderer.material.mainTexture.name);
	}

	[Fact]
	public void SoundButtonsSwitchTheMusicAndTheChoiceOutlivesARestart()
	{
		Game game = new Game();
		// This tap turns the music off: the menu track stops, the emitter rate drops to 0 and
		// back_sound=OFF is saved.
		game.Tap(568, 300);
		Assert.True(Source("dropEngine").isPlaying);
		Assert.False(Source("menuEngine").isPlaying);
		Assert.Equal(0, SoundClass.INSTANCE.soundEmiter.emissionRate);
		Assert.Contains("string back_sound=OFF", File.ReadAllLines(Path.Combine(game.Data, "PlayerPrefs.txt")));
		game = game.Restart();
		Assert.False(Library.sound);
		Assert.False(Source("menuEngine").isPlaying);
		game.Make();
		// In edit mode the second GUI_Edit texture shows the sound state, and the tap at 628,50
		// turns the music back on.
		Assert.Equal("Textures/GUI/soundOffButtonTexture", game.Textures("GUI_Edit")[1].Texture);
		game.Tap(628, 50);
		Assert.True(Library.sound && Source("menuEngine").isPlaying);
		Assert.Equal("Textures/GUI/soundOnButtonTexture", game.Textures("GUI_Edit")[1].Texture);
		Assert.Contains("string back_sound=ON", File.ReadAllLines(Path.Combine(game.Data, "PlayerPrefs.txt")));
	}
}
