using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The Player's scene in a data folder of its own, driven with the Player's input.
public class Game
{
	public readonly string Data;

	// a fresh temporary data folder, or the given one again (a restart)
	public Game(string data = null)
	{
		Data = data ?? Path.Combine(Path.GetTempPath(), "treat-tests", Guid.NewGuid().ToString("N"));
		PlayerLoop.Echo = false;
		SceneBuilder.Build(Data);
		PlayerLoop.Frames(2);
	}

	public Game Restart() { return new Game(Data); }

	// the start screen's make button, and the wait until edit mode is shown
	public Game Make() { Tap(384, 680); Wait(5); return this; }

	public void Tap(float x, float y) { Commands.Tap(x, y); }
	public void Drag(float x1, float y1, float x2, float y2) { Commands.Drag(x1, y1, x2, y2); }
	public void Wait(float seconds) { PlayerLoop.Wait(seconds); }
	public void Yes() { Assert.True(Commands.Answer(true), "no dialog is open"); }
	public void No() { Assert.True(Commands.Answer(false), "no dialog is open"); }

	public List<string> Lines { get { return PlayerLoop.Lines; } }
	public bool Has(string text) { return Lines.Any(l => l.Contains(text)); }

	// what the last frame drew, optionally by one component
	public List<GuiItem> Buttons(string component = null) { return Drawn("button", component); }
	public List<GuiItem> Textures(string component = null) { return Drawn("texture", component); }
	static List<GuiItem> Drawn(string kind, string component)
	{
		return PlayerLoop.Drawn.Where(d => d.Kind == kind && (component == null || d.Component == component)).ToList();
	}

	// The star counter as drawn: GUI_STARS draws its digits right to left, then the star glyph.
	static readonly float[] GlyphX = { 52, 99, 134, 0, 40, 87, 127, 0, 42, 90 }, GlyphY = { 0, 0, 0, 57, 57, 57, 57, 113, 113, 113 };
	public string Stars()
	{
		string digits = "";
		foreach (GuiItem g in Textures("GUI_STARS"))
		{
			float x = g.TexCoords.x * 256, y = (1 - g.TexCoords.y) * 256 - 56;
			int id = -1;
			for (int i = 0; i < 10; i++)
				if (Math.Abs(GlyphX[i] - x) < 0.5f && Math.Abs(GlyphY[i] - y) < 0.5f) id = i;
			if (id < 0) break;
			digits = id + digits;
		}
		return digits;
	}
}
