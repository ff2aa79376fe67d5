// Stand-in for the PlayerPrefsX helper: int arrays ("0,15,15") and longs (decimal) kept as PlayerPrefs strings.
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Stores int arrays as comma-joined strings and longs as invariant decimal strings in PlayerPrefs;
/// a missing or empty array key reads back as an empty array.
/// </summary>
public static class PlayerPrefsX
{
	public static void SetIntArray(string key, int[] values)
	{
		PlayerPrefs.SetString(key, string.Join(",", values));
	}

	public static int[] GetIntArray(string key)
	{
		string s = PlayerPrefs.HasKey(key) ? PlayerPrefs.GetString(key) : string.Empty;
		if (s.Length == 0) return new int[0];
		return Array.ConvertAll(s.Split(','), v => int.Parse(v, CultureInfo.InvariantCulture));
	}

	public static void SetLong(string key, long value)
	{
		PlayerPrefs.SetString(key, value.ToString(CultureInfo.InvariantCulture));
	}

	public static long GetLong(string key, long defaultValue)
	{
		return PlayerPrefs.HasKey(key) ? long.Parse(PlayerPrefs.GetString(key), CultureInfo.InvariantCulture) : defaultValue;
	}
}
