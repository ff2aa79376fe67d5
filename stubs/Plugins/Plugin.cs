// Stand-in for the game's iOS native bridge: analytics views and events, confirm and info alerts.
using UnityEngine;

/// <summary>
/// Prints views and events, and queues alerts in NativeDialogs; a confirm answer messages the ok or
/// the cancel target.
/// </summary>
public static class Plugin
{
	public static void SendView(string name) { PlayerLoop.Print("[view] " + name); }

	public static void SendEventWithCategory(string category, string action, string label)
	{
		PlayerLoop.Print("[event] " + category + " / " + action + " / " + label);
	}

	public static void ShowConfirmAlert(string title, string message, string cancel, string ok, string cancelObject, string cancelMethod, string okObject, string okMethod)
	{
		NativeDialogs.Open("alert", title, message, ok, cancel, answer =>
		{
			if (answer) NativeDialogs.Send(okObject, okMethod);
			else NativeDialogs.Send(cancelObject, cancelMethod);
		});
	}

	public static void ShowInfoAlert(string title, string message, string button)
	{
		NativeDialogs.Open("alert", title, message, button, string.Empty, null);
	}
}
