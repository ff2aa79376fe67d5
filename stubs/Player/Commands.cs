// Stand-in for the player's touch screen and back key: the input that the Player's commands and the tests give.
using UnityEngine;

public static class Commands
{
	// press and release at a GUI point (origin top-left), then a few frames
	public static void Tap(float x, float y)
	{
		PlayerLoop.MouseDown(x, y);
		PlayerLoop.Frame();
		PlayerLoop.MouseUp(x, y);
		PlayerLoop.Frames(5);
	}

	// press, move over ten frames, release
	public static void Drag(float x1, float y1, float x2, float y2)
	{
		PlayerLoop.MouseDown(x1, y1);
		PlayerLoop.Frame();
		for (int i = 1; i <= 10; i++)
		{
			PlayerLoop.MouseMove(x1 + (x2 - x1) * i / 10, y1 + (y2 - y1) * i / 10);
			PlayerLoop.Frame();
		}
		PlayerLoop.MouseUp(x2, y2);
		PlayerLoop.Frames(5);
	}

	public static void Escape()
	{
		PlayerLoop.KeyUp(KeyCode.Escape);
		PlayerLoop.Frames(5);
	}

	// answers the newest open native dialog; false when none is open
	public static bool Answer(bool yes)
	{
		if (!NativeDialogs.Answer(yes)) return false;
		PlayerLoop.Frames(5);
		return true;
	}
}
