/*
 * Drives the game through the Game helper and the player loop, turning taps, drags and waits into
 * frames, then checks transforms, camera angles, printed log lines and what the GUI drew. The
 * tests cover dragging the model and the camera, the two orbit scripts and their ClampAngle, the
 * ad plugins' log lines, the model, plate, share and colour screens, the locked cake colours and
 * placing an object on screen. Each test starts from a new Game.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class CameraAndScreensTests
{
	/// <summary>
	/// The named object must already be in the scene the Game built; the tests reach it through its
	/// transform.
	/// </summary>
	static Transform T(string name) { return GameObject.Find(name).transform; }
	/// <summary>
	/// Counts lines equal to the whole text, so a line that merely contains it is not counted.
	/// </summary>
	static int Count(Game g, string line) { return g.Lines.Count(l => l == line); }

	[Fact]
	public void DragAboveTheDrawerTurnsModelAndPlateAndMovesTheCamera()
	{
		Game g = new Game();
		Transform model = T("Model"), plate = T("Plate"), cam = Camera.main.transform;
		// The drag leaves the model at its starting yaw of 31.5 degrees, which the later reset
		// comes back to.
		g.Drag(200, 400, 300, 400);   // start screen: ObjectCam is off
		Assert.Equal(31.5f, model.eulerAngles.y, 2);
		g.Make();
		g.Drag(200, 400, 300, 400);   // half a degree a pixel on this screen
		// 100 pixels to the right at half a degree a pixel: 31.5 − 50 = −18.5, read back as 341.5;
		// the plate turns with the model.
		Assert.Equal(341.5f, model.eulerAngles.y, 2);
		Assert.Equal(341.5f, plate.eulerAngles.y, 2);
		// Dragging up 60 pixels from an angle of 0 gives −1.05, that is 0.0175 a pixel.
		g.Drag(384, 500, 384, 440);
		Assert.Equal(-1.05f, ObjectCam.INSTANCE.angle, 3);
		// A 400-pixel drag up would go far past −1.145, so the angle stops at that bound; the
		// camera then sits 6 units out, at y = 6·cos(angle) and z = 6·sin(angle).
		g.Drag(384, 500, 384, 100);
		Assert.Equal(-1.145f, ObjectCam.INSTANCE.angle, 3);
		Assert.Equal(Mathf.Cos(-1.145f) * 6, cam.position.y, 2);
		Assert.Equal(Mathf.Sin(-1.145f) * 6, cam.position.z, 2);
		// Dragging 500 pixels down stops the angle at 0, its other bound.
		g.Drag(384, 100, 384, 600);
		Assert.Equal(0, ObjectCam.INSTANCE.angle);
		g.Drag(200, 800, 400, 100);   // starts on the drawer
		// A drag that starts on the drawer turns neither the model nor the camera.
		Assert.Equal(341.5f, model.eulerAngles.y, 2);
		Assert.Equal(0, ObjectCam.INSTANCE.angle);
		// resetObject puts model and plate back at the starting 31.5.
		ObjectCam.resetObject();
		Assert.Equal(31.5f, model.eulerAngles.y, 2);
		Assert.Equal(31.5f, plate.eulerAngles.y, 2);
	}

	[Fact]
	public void InTheGalleryADragTurnsTheModel()
	{
		Game g = new Game().Make();
		g.Tap(384, 869);   // add to the 3D gallery
		g.Yes();
		g.Tap(50, 50);
		g.Yes();
		g.Wait(4);
		g.Tap(200, 300);
		g.Wait(5);
		// The 100 pixels to the left add 50 degrees, so the asserted 81.5 matches a plate that
		// starts at 31.5.
		g.Drag(300, 400, 200, 400);
		Assert.Equal(81.5f, T("Plate").eulerAngles.y, 2);
	}

	[Fact]
	public void OrbitsFollowADragAboveTheDrawerButNotUnderTheMenu()
	{
		Game g = new Game().Make();
		// Both orbit scripts get fresh objects around one shared target, and the orbiting camera
		// is pitched to 30 degrees first.
		Transform target = new GameObject("Target").transform, cam = new GameObject("Orbit").transform;
		cam.eulerAngles = new Vector3(30, 0, 0);
		cam.gameObject.AddComponent<MouseOrbitImproved2>().target = target;
		new GameObject("Turner").AddComponent<MouseOrbitImproved>().target = target;
		g.Drag(100, 400, 500, 400);   // Mouse X is a tenth of the pixels: 1.2 degrees a pixel
		// 400 pixels at 1.2 degrees make 480, which reads back as 120; the camera keeps 5 units
		// from the target, and the Turner turns the target by the same yaw without pitching it.
		Assert.Equal(120, cam.eulerAngles.y, 1);
		Assert.Equal(5, Vector3.Distance(cam.position, target.position), 3);
		Assert.Equal(120, target.eulerAngles.y, 1);
		Assert.Equal(0, target.eulerAngles.x, 3);
		g.Drag(300, 400, 400, 200);   // the pitch goes up 48 from 30, held at yMinLimit
		Assert.Equal(20, cam.eulerAngles.x, 1);
		// The 100 pixels to the right add another 120 degrees: 120 + 120 = 240.
		Assert.Equal(240, cam.eulerAngles.y, 1);
		Vector3 p = cam.position;
		PlayerLoop.MouseDown(100, 400);   // a jump of 40 in one frame is dropped
		PlayerLoop.Frame();
		PlayerLoop.MouseMove(500, 400);
		PlayerLoop.Frame();
		PlayerLoop.MouseUp(500, 400);
		PlayerLoop.Frame();
		// Nothing moved, because the single 400-pixel jump was ignored.
		Assert.Equal(p, cam.position);
		float turn = target.eulerAngles.y;
		// With the menu shown, a drag moves neither the camera nor the target.
		Core.MENU_VISIBLE = true;
		g.Drag(100, 400, 300, 300);
		Assert.Equal(p, cam.position);
		Assert.Equal(turn, target.eulerAngles.y);
	}

	[Theory]
	[InlineData(370, 0, 360, 10)]
	[InlineData(-370, -360, 0, -10)]
	[InlineData(400, 0, 20, 20)]
	[InlineData(-400, -10, 10, -10)]
	public void ClampAngleWrapsOneTurnThenClamps(float angle, float min, float max, float expected)
	{
		Assert.Equal(expected, MouseOrbitImproved.ClampAngle(angle, min, max));
		Assert.Equal(expected, MouseOrbitImproved2.ClampAngle(angle, min, max));
	}

	[Fact]
	public void AdsLoadShowGoHomeAndFollowTheGame()
	{
		Game g = new Game();
		GameObject ads = new GameObject("Ads");
		ads.AddComponent<StartAppBackPlugin>();
		ads.AddComponent<StartAppHomePlugin>();
		g.Wait(0.1f);
		// Counts add up through the test, so the later 5 loads include these first 3.
		Assert.Equal(3, Count(g, "[ad] StartApp: load ad"));
		Commands.Escape();
		Assert.Equal(2, Count(g, "[ad] StartApp: show ad"));
		// Broadcast hands the message and its argument to every live behaviour, so both plugins on
		// the Ads object receive it.
		PlayerLoop.Broadcast("OnApplicationPause", true);
		Assert.Equal(2, Count(g, "[ad] StartApp: home"));
		PlayerLoop.Broadcast("OnApplicationPause", false);
		Assert.Equal(5, Count(g, "[ad] StartApp: load ad"));
		g.Tap(200, 300);   // the gallery is empty
		Assert.Equal(1, Count(g, "[ad] interstitial"));
		g.Make();
		g.Tap(482, 872);
		Assert.Equal(1, Count(g, "[ad] after click"));
	}

	[Fact]
	public void ModelScreenSwitchesTheModelAndItsArrowShowsTheColourScreen()
	{
		Game g = new Game().Make();
		// Added by hand to the main camera, with its arrow and title textures loaded through
		// Resources.
		GUI_ModelScreen s = Camera.main.gameObject.AddComponent<GUI_ModelScreen>();
		s.rightTexture = Resources.Load("Textures/Screens/right") as Texture2D;
		s.titleTexture = Resources.Load("Textures/Screens/title") as Texture2D;
		g.Tap(446, 780);
		g.Wait(1.5f);
		Assert.Equal("full", T("Model").GetComponent<MeshFilter>().mesh.name);
		// The second model tap takes the model back to the tire.
		g.Tap(322, 780);
		g.Wait(1.5f);
		Assert.Equal(Core.TIRE_TYPE, Core.ACTIVE_MODEL_TYPE);
		// With the donut's scale zeroed, leaving through the arrow at 726 is shown to restore it
		// to one.
		T("Donut").localScale = Vector3.zero;
		g.Tap(726, 780);
		g.Wait(1);
		Assert.Empty(g.Buttons("GUI_ModelScreen"));
		Assert.Equal(Vector3.one, T("Donut").localScale);
	}

	[Fact]
	public void PlateScreenSwapsThePlateTextureOnceAndItsArrowsLeave()
	{
		Game g = new Game().Make();
		Transform donut = T("Donut");
		Material plate = T("Plate").GetComponent<Renderer>().material;
		donut.localScale = Vector3.zero;
		PlateScreen.show();
		g.Wait(1.5f);
		Assert.Equal(Vector3.one, donut.localScale);
		Assert.Equal(5, g.Buttons("GUI_PlateScreen").Count);
		float y = GUI_Drawer.getYPos() + 132;   // the row lies below the screen's bottom edge
		g.Tap(384, y);
		g.Wait(0.3f);
		// 0.3 s into the change the donut is part way through scaling, neither zero nor one.
		Assert.InRange(donut.localScale.x, 0.1f, 0.9f);
		g.Wait(1.5f);
		Assert.Equal("Textures/Plate/texture-type-2", plate.mainTexture.name);
		Assert.Equal(Vector3.one, donut.localScale);
		// A second tap on the same swatch no longer animates the donut: its scale stays at one.
		g.Tap(384, y);
		g.Wait(0.3f);
		Assert.Equal(Vector3.one, donut.localScale);
		// The left arrow at 42 closes the screen; the right one at 726 closes it and turns draw
		// mode on.
		g.Tap(42, y);
		g.Wait(1.5f);
		Assert.Empty(g.Buttons("GUI_PlateScreen"));
		Assert.Equal(Vector3.one, donut.localScale);
		PlateScreen.show();
		g.Wait(1.5f);
		g.Tap(726, y);
		Assert.Empty(g.Buttons("GUI_PlateScreen"));
		Assert.True(Core.DRAW_MODE);
	}

	[Fact]
	public void ShareAndColourScreensGoBackToTheStartMenu()
	{
		Game g = new Game().Make();
		// With the drawer shown at position 0, opening the share screen moves it to 684.
		GUI_Drawer.showPosition(0);
		ShareScreen.ShowScreen();
		g.Wait(1);
		Assert.Equal(684, GUI_Drawer.getYPos(), 1);
		ShareScreen.goToStartMenu();
		g.Wait(4);
		Assert.False(Core.EDIT_MODE);
		g.Make();
		GUI_ColorScreen.INSTANCE.backToMenu();
		g.Wait(4);
		// One line comes from the share screen's way back and one from the colour screen's.
		Assert.Equal(2, Count(g, "[view] Back To Start Menu"));
	}

	[Fact]
	public void CakeColourGridSelectsAFreeCellAndAsksToUnlockALockedOne()
	{
		string data = new Game().Data;
		// Adds a line in the form PlayerPrefs.Load reads (kind, space, key, '=', value):
		// CAKE_COLOR as two zeros and eighteen 15s. The second Game is built on the same data
		// folder.
		File.AppendAllText(Path.Combine(data, "PlayerPrefs.txt"), "string CAKE_COLOR=0,0" + string.Concat(Enumerable.Repeat(",15", 18)) + "\n");
		Game g = new Game(data);
		Camera.main.gameObject.AddComponent<GUI_Cake_Color>();
		g.Make();
		g.Tap(250, 770);
		g.Wait(1.5f);
		// The cell at 250 is taken at no cost and sets colour 1, while the next cell at 375 asks
		// for 15 stars and leaves the colour at 1, matching the 0 and 15 entries.
		Assert.Equal(1, Core.CAKE_COLOR);
		Assert.Equal("Textures/Cake/cake-1", T("Model").GetComponent<Renderer>().material.GetTexture("_CakeTex").name);
		g.Tap(375, 770);
		Assert.True(g.Has("[alert] Unlock | Would you like to use 15 stars"));
		Assert.Equal(1, Core.CAKE_COLOR);
	}

	[Fact]
	public void ScreenPlacementPutsAnObjectAtEachPlaceAndXScaleSizesIt()
	{
		new Game();
		GameObject o = new GameObject("Box");
		o.AddComponent<MeshFilter>().mesh = T("Caption").GetComponent<MeshFilter>().mesh;
		o.AddComponent<Renderer>();
		// With the screen 768 by 1024 and an offset of 20 by 30, columns land at 20, 384 + 20 and
		// 768 − 20, rows at 1024 − 30, 512 − 30 and 30; ScreenPosition 0 to 8 runs row by row from
		// the top left.
		float[] xs = { 20, 404, 748 }, ys = { 994, 482, 30 };
		for (int i = 0; i < 9; i++)
		{
			o.ScreenPlacement((ScreenPosition)i, new Vector2(20, 30));
			Vector3 p = Camera.main.WorldToScreenPoint(o.transform.position);
			Assert.Equal(xs[i % 3], p.x, 1);
			Assert.Equal(ys[i / 3], p.y, 1);
		}
		// A second camera 20 units back and 5 to the side; UpperRight with no offset puts the
		// object at its corner, 768 by 1024.
		Camera other = new GameObject("Other").AddComponent<Camera>();
		other.transform.position = new Vector3(5, 0, -20);
		o.transform.ScreenPlacement(ScreenPosition.UpperRight, other);
		Vector3 q = other.WorldToScreenPoint(o.transform.position);
		Assert.Equal(768, q.x, 1);
		Assert.Equal(1024, q.y, 1);
		o.ScreenPlacement(ScreenPosition.Middle);
		XScaleModifayer x = o.AddComponent<XScaleModifayer>();
		// Width on screen before any limit; an XMaxSize of 50 with scaleDownOnly leaves it at 76.8
		// after a frame, while 5 halves it to 38.4.
		Assert.Equal(76.8f, PreviewScreenUtil.getObjectBounds(o).width, 1);
		x.XMaxSize = 50;
		x.scaleDownOnly = true;
		PlayerLoop.Frame();
		Assert.Equal(76.8f, PreviewScreenUtil.getObjectBounds(o).width, 1);
		x.XMaxSize = 5;
		PlayerLoop.Frame();
		Assert.Equal(38.4f, PreviewScreenUtil.getObjectBounds(o).width, 1);
	}
}
