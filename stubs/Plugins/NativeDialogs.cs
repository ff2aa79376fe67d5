// Stand-in for the phone's native dialog stack: open dialogs wait here until the host answers them.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class NativeDialogs
{
	class Dialog { public Action<bool> Answered; }

	static List<Dialog> open = new List<Dialog>();

	// prints "[tag] title | message | [yes] [no]" (empty buttons left out) and holds it open
	public static void Open(string tag, string title, string message, string yes, string no, Action<bool> answered)
	{
		string line = "[" + tag + "] " + title + " | " + message + " |";
		if (!string.IsNullOrEmpty(yes)) line += " [" + yes + "]";
		if (!string.IsNullOrEmpty(no)) line += " [" + no + "]";
		PlayerLoop.Print(line);
		open.Add(new Dialog { Answered = answered });
	}

	// answers the most recently opened dialog still open; false when none
	public static bool Answer(bool yes)
	{
		if (open.Count == 0) return false;
		Dialog d = open[open.Count - 1];
		open.RemoveAt(open.Count - 1);
		PlayerLoop.Print("[answer] " + (yes ? "yes" : "no"));
		if (d.Answered != null) d.Answered(yes);
		return true;
	}

	// GameObject.Find(objectName).SendMessage(method) when a method is named
	public static void Send(string objectName, string method)
	{
		if (!string.IsNullOrEmpty(method)) GameObject.Find(objectName).SendMessage(method);
	}
}
