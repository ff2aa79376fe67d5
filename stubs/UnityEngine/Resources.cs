// Stand-in for Unity's Resources and AudioClip: files under Assets/Resources (.png textures, .wav clips).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public class AudioClip : Object { }

	public static class Resources
	{
		static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
		static string root;

		public static Object Load(string path)
		{
			Object o;
			if (cache.TryGetValue(path, out o) && o) return o;
			string file = Path.Combine(Root() ?? "", path);
			if (File.Exists(file + ".png"))
			{
				Texture2D t = new Texture2D(2, 2);
				t.LoadImage(File.ReadAllBytes(file + ".png"));
				o = t;
			}
			else if (File.Exists(file + ".wav")) o = new AudioClip();
			else return null;
			o.name = path;
			cache[path] = o;
			return o;
		}

		// Drops the asset from the cache, so the next Load reads the file again.
		public static void UnloadAsset(Object assetToUnload)
		{
			foreach (var e in cache) if (ReferenceEquals(e.Value, assetToUnload)) { cache.Remove(e.Key); break; }
		}

		// Forgets every loaded asset (for the host between runs).
		internal static void Reset() { cache.Clear(); }

		// The first Assets/Resources folder above the working directory, else above the program.
		static string Root()
		{
			if (root != null) return root;
			foreach (string start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
				for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent)
				{
					string r = Path.Combine(d.FullName, "Assets", "Resources");
					if (Directory.Exists(r)) return root = r;
				}
			return null;
		}
	}
}
