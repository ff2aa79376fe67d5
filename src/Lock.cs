/// <summary>
/// Purchase state: plate shapes 2-4 open at 102, every letter at 105. Nothing in the game sets them.
/// </summary>
public static class Lock
{
	public static int alphabet = 0;
	public static int plate = 0;
}
