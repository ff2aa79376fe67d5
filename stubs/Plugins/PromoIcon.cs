// Stand-in for the cross-promotion icon: a visibility flag and a counter of promos shown.
using UnityEngine;

public static class PromoIcon
{
	public static bool VISIBLE;
	static int current;

	public static void ShowNext()
	{
		current++;
		PlayerLoop.Print("[ad] promo icon " + current);
	}
}
