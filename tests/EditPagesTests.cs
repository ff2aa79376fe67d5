/*
 * Checks the edit drawer's pages: each test makes a design, swipes the drawer to one page and taps
 * a button there, then, once the change has animated, asserts Core's state, the model's and
 * plate's textures and meshes, and the event lines printed. Taps made during an animation show
 * that the block flags drop them.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EditPagesTests
{
	// edit mode, turned to the given drawer page
	static Game Edit(int page)
	{
		Game game = new Game().Make();
		for (int i = 0; i < page; i++)
		{
			game.Drag(600, 850, 200, 850);
			game.Wait(0.6f);
		}
		Core.CHANGED = false;
		return game;
	}

	static Renderer Look(string name) { return GameObject.Find(name).renderer; }
	/// <summary>
	/// The name of the texture in a material slot of the named object's renderer, the main texture
	/// unless another slot is given.
	/// </summary>
	static string Tex(string name, string slot = "_MainTex") { return Look(name).material.GetTexture(slot).name; }
	/// <summary>
	/// Unlike the exact count in CameraAndScreensTests, this counts lines that contain the text.
	/// </summary>
	static int Count(Game game, string text) { return game.Lines.Count(l => l.Contains(text)); }

	[Fact]
	public void ModelButtonsSwitchBetweenTireAndFull()
	{
		Game game = Edit(0);
		// Glaze 3, set first, shows up in the full model's texture as full-glaze-3.
		Core.GLAZE_COLOR = 3;
		game.Tap(500, 870);
		Assert.True(Core.blockModelMenu);
		// This tire tap comes while the first tap still holds blockModelMenu, so it is dropped and
		// no Set Tire line is printed.
		game.Tap(250, 870);
		game.Wait(1.3f);
		Assert.False(Core.blockModelMenu);
		Assert.Equal(Core.FULL_TYPE, Core.ACTIVE_MODEL_TYPE);
		Assert.Same(ModelCore.INSTANCE.fullMesh, GameObject.Find("Model").GetComponent<MeshFilter>().mesh);
		Assert.Equal("Textures/Glaze/full-glaze-3", Tex("Model"));
		Assert.True(Core.CHANGED);
		Assert.Equal(404, game.Textures("GUI_Model").Single(t => t.Texture == "Textures/GUI/selectedIcon").Rect.x);
		// the tire button on the left pictures the tire, the full button the full model
		Assert.Equal(new[] { "tire", "full" }, game.Textures("GUI_Model").Where(t => t.Texture.Contains("glaze-icon")).OrderBy(t => t.Rect.x).Select(t => t.Texture.Split('/')[2].Split('-')[0]));
		Assert.Equal(0, Count(game, "Set Tire"));
		// Tapping full again keeps the full model, with one Set Full line in all.
		game.Tap(500, 870);
		game.Wait(1.3f);
		Assert.Equal(1, Count(game, "Set Full"));
		Assert.Equal(Core.FULL_TYPE, Core.ACTIVE_MODEL_TYPE);
	}

	[Fact]
	public void GlazeColourChangesTheModelAndBothIcons()
	{
		Game game = Edit(1);
		game.Tap(300, 930);
		Assert.True(Core.blockGlazeMenu);
		game.Wait(1.3f);
		Assert.False(Core.blockGlazeMenu);
		Assert.Equal(5, Core.GLAZE_COLOR);
		Assert.Equal("Textures/Glaze/tire-glaze-5", Tex("Model"));
		// Both glaze icons in Library follow the new colour.
		Assert.Equal("Textures/GlazeIcons/tire-glaze-icon-5", Library.tireGlazeIcon.name);
		Assert.Equal("Textures/GlazeIcons/full-glaze-icon-5", Library.fullGlazeIcon.name);
		// GLAZE_COLOR 5 is reported in the event as colour 6.
		Assert.True(game.Has("[event] Edit / Glaze / Set Tire Color: 6"));
		Assert.True(Core.CHANGED);
	}

	[Fact]
	public void LockedPlateShapesOnlyClickWithoutThePurchase()
	{
		Game game = Edit(2);
		Mesh spinned = Plate_Core.INSTANCE.plateMesh.mesh;
		// All three shapes are locked: each tap prints an after-click ad line, and nothing
		// changes, not even Core.CHANGED.
		game.Tap(300, 860);
		game.Tap(450, 860);
		game.Tap(600, 860);
		game.Wait(1.3f);
		Assert.Equal(3, Count(game, "[ad] after click"));
		Assert.False(game.Has("[event] Edit / Plate"));
		Assert.Equal(Core.PLATE_SPINNED_TYPE, Core.ACTIVE_PLATE_MODEL_TYPE);
		Assert.Same(spinned, Plate_Core.INSTANCE.plateMesh.mesh);
		Assert.False(Core.CHANGED);
	}

	[Fact]
	public void PurchasedPlateShapesChangeMeshAndShadow()
	{
		Game game = Edit(2);
		// With Lock.plate at 102 the shapes open, and the octagon tap changes both mesh and
		// shadow.
		Lock.plate = 102;
		game.Tap(450, 860);
		Assert.True(Core.blockPlateMenu);
		game.Wait(1.3f);
		Assert.Equal(Core.PLATE_OCTAGON_TYPE, Core.ACTIVE_PLATE_MODEL_TYPE);
		Assert.Same(PlateLibrary.INSTANCE.plate4Mesh, Plate_Core.INSTANCE.plateMesh.mesh);
		Assert.Equal("Textures/Plate/plate-shadow-3", Tex("PlateShadow"));
		Assert.True(game.Has("Set Octagon Model"));
		// The shape at 150 brings plate2Mesh and shadow 1.
		game.Tap(150, 860);
		game.Wait(1.3f);
		Assert.Same(PlateLibrary.INSTANCE.plate2Mesh, Plate_Core.INSTANCE.plateMesh.mesh);
		Assert.Equal("Textures/Plate/plate-shadow-1", Tex("PlateShadow"));
	}

	[Fact]
	public void PlateColourSwatchesChangeThePlateAndTheListScrolls()
	{
		Game game = Edit(3);
		game.Tap(250, 770);
		Assert.True(Core.blockPlateColorMenu);
		// This tap lands while the first still blocks the menu, so the plate shows plate-texture-1
		// until the first change ends; PLATE_COLOR 1 then shows plate-texture-2, the texture
		// number being the colour plus one.
		game.Tap(400, 770);
		Assert.Equal("Textures/Plate/plate-texture-1", Tex("Plate"));
		game.Wait(1.3f);
		Assert.False(Core.blockPlateColorMenu);
		Assert.Equal(1, Core.PLATE_COLOR);
		Assert.Equal("Textures/Plate/plate-texture-2", Tex("Plate"));
		Assert.Equal(1, Count(game, "[event] Edit / Plate Color"));
		// Dragging the swatches 200 pixels up scrolls the list by more than 150, bringing colour
		// 16 under the tap at y 900.
		game.Drag(400, 950, 400, 750);
		game.Wait(1);
		Assert.True(GameObject.Find("Main Camera").GetComponent<GUI_Plate_Color>().scrollViewVector.y > 150);
		game.Tap(250, 900);
		game.Wait(1.3f);
		Assert.Equal(16, Core.PLATE_COLOR);
		Assert.Equal("Textures/Plate/plate-texture-17", Tex("Plate"));
	}

	[Fact]
	public void FrostingColourChangesTheFrosting()
	{
		Game game = Edit(4);
		// The frosting starts at colour 0.
		Assert.Equal("Textures/Zigzag/pancake-frosting-0", Tex("Model", "_ZigzagTex"));
		game.Tap(300, 930);
		Assert.True(Core.blockZigzagMenu);
		game.Wait(1.3f);
		Assert.False(Core.blockZigzagMenu);
		Assert.Equal(5, Core.ZIG_ZAG_COLOR);
		Assert.Equal("Textures/Zigzag/pancake-frosting-5", Tex("Model", "_ZigzagTex"));
		Assert.True(game.Has("Set Frostings Color: 5"));
		Assert.True(Core.CHANGED);
	}

	[Fact]
	public void ToppingsFillTheirSlotsAndKeepTheOther()
	{
		// Page 5 fills the first topping slot and page 6 the second; the rose hangs under the
		// Model with the first slot's position and scale.
		Game game = Edit(5);
		game.Tap(250, 780);
		Assert.Equal(1, Core.ACTIVE_MODEL3D_1);
		Transform rose = GameObject.Find("rose").transform;
		Assert.True(Look("rose").enabled);
		Assert.Equal("Textures/Models3D/cream-brown", Tex("rose"));
		Assert.Same(GameObject.Find("Model").transform, rose.parent);
		Assert.Equal(Models3D_Settings.model1_position[0], rose.localPosition);
		Assert.Equal(Models3D_Settings.model1_scale[0], rose.localScale);
		Assert.True(Core.CHANGED);
		game.Wait(0.6f);
		game.Drag(600, 850, 200, 850);
		game.Wait(0.6f);
		game.Tap(250, 780);
		Assert.Equal(1, Core.ACTIVE_MODEL3D_2);
		Assert.True(Look("cherry").enabled);
		Assert.Equal("Textures/Models3D/cherry-red", Tex("cherry"));
		Assert.Equal(Models3D_Settings.model2_position[1], GameObject.Find("cherry").transform.localPosition);
		Assert.True(Look("rose").enabled);
		game.Wait(0.6f);
		game.Drag(200, 850, 600, 850);
		game.Wait(0.6f);
		// Back on page 5, the tap at 130 empties the first slot: the rose is hidden and the cherry
		// in the second slot stays.
		game.Tap(130, 780);
		Assert.Equal(0, Core.ACTIVE_MODEL3D_1);
		Assert.False(Look("rose").enabled);
		Assert.True(Look("cherry").enabled);
	}
}
