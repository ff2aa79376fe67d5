// Stand-in for Unity's Resources and AudioClip: files under Assets/Resources (.png textures, .wav clips).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length { get; internal set; }
	}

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
			else if (File.Exists(file + ".wav")) o = new AudioClip { length = WavLength(File.ReadAllBytes(file + ".wav")) };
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

		// Seconds of sound: data size over bytes per second, from the RIFF chunks.
		static float WavLength(byte[] b)
		{
			int rate = 0, channels = 0, bits = 0;
			for (int i = 12; i + 8 <= b.Length; )
			{
				string id = System.Text.Encoding.ASCII.GetString(b, i, 4);
				int size = BitConverter.ToInt32(b, i + 4);
				if (id == "fmt ") { channels = BitConverter.ToInt16(b, i + 10); rate = BitConverter.ToInt32(b, i + 12); bits = BitConverter.ToInt16(b, i + 22); }
				if (id == "data" && rate > 0) return (float)size / (rate * channels * (bits / 8));
				i += 8 + size + (size & 1);
			}
			return 0;
		}
	}
}
