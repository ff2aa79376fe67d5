// Stand-in for the Unity player: runs the scene's frame loop and takes typed commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

public static class Program
{
	const string Help = "commands: tap X Y | drag X1 Y1 X2 Y2 | key escape | wait S | yes | no | pause | resume | screen | scene | quit";

	public static void Main(string[] args)
	{
		string data = Path.Combine(Directory.GetCurrentDirectory(), "data");
		for (int i = 0; i + 1 < args.Length; i++)
			if (args[i] == "--data") data = args[i + 1];
		SceneBuilder.Build(data);
		PlayerLoop.Wait(1);

		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0) continue;
			float[] n = new float[w.Length - 1];
			bool numbers = true;
			for (int i = 1; i < w.Length; i++) numbers &= float.TryParse(w[i], NumberStyles.Float, CultureInfo.InvariantCulture, out n[i - 1]);
			string c = w[0] + "/" + (numbers ? n.Length.ToString() : line.Substring(w[0].Length).Trim());
			switch (c)
			{
				case "quit/0": return;
				case "tap/2": Commands.Tap(n[0], n[1]); break;
				case "drag/4": Commands.Drag(n[0], n[1], n[2], n[3]); break;
				case "key/escape": Commands.Escape(); break;
				case "wait/1": PlayerLoop.Wait(n[0]); break;
				case "yes/0": case "no/0": if (!Commands.Answer(w[0] == "yes")) Console.WriteLine("no dialog is open"); break;
				case "pause/0": case "resume/0": PlayerLoop.Broadcast("OnApplicationPause", w[0] == "pause"); PlayerLoop.Frames(5); break;
				case "screen/0": PrintScreen(); break;
				case "scene/0": PrintScene(); break;
				default: Console.WriteLine(Help); break;
			}
		}
	}

	// what the last frame's OnGUI drew
	static void PrintScreen()
	{
		foreach (GuiItem d in PlayerLoop.Drawn)
		{
			string s = d.Kind + " " + (d.Kind == "button" ? "\"" + d.Text + "\"" : string.IsNullOrEmpty(d.Texture) ? "(no name)" : d.Texture) + " " + R(d.Rect) + " " + d.Component;
			if (!d.TexCoords.Equals(new Rect(0, 0, 1, 1))) s += " texcoords " + R(d.TexCoords);
			Console.WriteLine(s);
		}
	}

	// the renderer's stand-in: what each object with a Renderer shows, and where
	static void PrintScene()
	{
		foreach (GameObject g in PlayerLoop.Objects)
		{
			Renderer r = g ? g.GetComponent<Renderer>() : null;
			if (!r) continue;
			string s = g.name + (r.enabled ? " shown" : " hidden") + " at " + V(g.transform.position) + " scale " + V(g.transform.lossyScale);
			foreach (KeyValuePair<string, Texture> slot in r.material.Slots)
				s += " " + slot.Key + "=" + (!slot.Value ? "none" : string.IsNullOrEmpty(slot.Value.name) ? slot.Value.width + "x" + slot.Value.height : slot.Value.name);
			Console.WriteLine(s);
		}
	}

	static string F(float v) { return v.ToString("0.###", CultureInfo.InvariantCulture); }
	static string R(Rect r) { return "(" + F(r.x) + ", " + F(r.y) + ", " + F(r.width) + ", " + F(r.height) + ")"; }
	static string V(Vector3 v) { return "(" + F(v.x) + ", " + F(v.y) + ", " + F(v.z) + ")"; }
}
