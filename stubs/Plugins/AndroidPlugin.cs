// Stand-in for the game's Android native bridge: alerts, share sheet, toasts and the photo gallery.
using System.IO;
using UnityEngine;

/// <summary>
/// Prints shares and toasts, queues alerts with NativeDialogs that message objectName only on yes,
/// and copies files into persistentDataPath/PhotoGallery.
/// </summary>
public static class AndroidPlugin
{
	// the screenshot that Application.CaptureScreenshot("Screenshot.png") wrote
	public static string LAST_SCREEN_DIR_NAME { get { return Application.persistentDataPath + "/"; } }
	public static string LAST_SCREEN_FILE_NAME { get { return "Screenshot.png"; } }
	public static string LAST_SCREEN_NAME { get { return LAST_SCREEN_DIR_NAME + LAST_SCREEN_FILE_NAME; } }

	public static void showAlert(string objectName, string method, string title, string message, string yes, string no)
	{
		NativeDialogs.Open("alert", title, message, yes, no, answer => { if (answer) NativeDialogs.Send(objectName, method); });
	}

	public static void showShare(string title, string text, string dir, string file)
	{
		PlayerLoop.Print("[share] " + title + " | " + text + " | " + dir + file);
	}

	public static void showToast(string message) { PlayerLoop.Print("[toast] " + message); }

	public static void screenToGallery(string dir, string file)
	{
		string gallery = Path.Combine(Application.persistentDataPath, "PhotoGallery");
		Directory.CreateDirectory(gallery);
		string copy = Path.Combine(gallery, file);
		File.Copy(dir + file, copy, true);
		PlayerLoop.Print("[gallery] " + copy);
	}
}
