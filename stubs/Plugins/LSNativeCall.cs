// Stand-in for the iOS share bridge (activity sheet, share to unlock): prints what would be shared.
using UnityEngine;

public static class LSNativeCall
{
	public static void ShowUIActivityVC(string text, byte[] image, uint length, int type)
	{
		PlayerLoop.Print("[share] " + text + " | image " + length + " bytes");
	}

	public static void ShowShareToUnlock(string text, string image, string objectName, string doneMethod, string cancelMethod)
	{
		PlayerLoop.Print("[share] " + text + " | " + image);
	}
}
