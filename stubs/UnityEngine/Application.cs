// Stand-in for Unity's Application, RuntimePlatform, Screen, Time and Debug.
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform { IPhonePlayer = 8, Android = 11 }

	public static class Application
	{
		public static string persistentDataPath { get; internal set; }
		public static string dataPath { get; internal set; }
		// The game is played on phones: its Android branches run.
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static bool isEditor { get { return false; } }

		// No renderer is rebuilt: the picture is a blank PNG of the screen size.
		public static void CaptureScreenshot(string filename)
		{
			string path = Path.Combine(persistentDataPath, filename);
			File.WriteAllBytes(path, new Texture2D(Screen.width, Screen.height).EncodeToPNG());
			PlayerLoop.Print("[log] CaptureScreenshot " + path);
		}
	}

	public static class Screen
	{
		public static int width { get; internal set; } = 768;
		public static int height { get; internal set; } = 1024;
	}

	public static class Time
	{
		public static float deltaTime { get { return PlayerLoop.DeltaTime; } }
	}

	public static class Debug
	{
		public static void Log(object message) { PlayerLoop.Print("[log] " + (message == null ? "Null" : message.ToString())); }
	}
}
