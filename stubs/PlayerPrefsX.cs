// Replaces the outside array-prefs helper: each array is stored through PlayerPrefs as one comma-separated string.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class PlayerPrefsX
{
	public static int[] GetIntArray(string key, int defaultValue, int size)
	{
		if (!PlayerPrefs.HasKey(key))
		{
			return Enumerable.Repeat(defaultValue, size).ToArray();
		}
		return PlayerPrefs.GetString(key).Split(',', StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToArray();
	}

	public static float[] GetFloatArray(string key, float defaultValue, int size)
	{
		if (!PlayerPrefs.HasKey(key))
		{
			return Enumerable.Repeat(defaultValue, size).ToArray();
		}
		return PlayerPrefs.GetString(key).Split(',', StringSplitOptions.RemoveEmptyEntries).Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
	}

	public static void SetIntArray(string key, int[] array)
	{
		PlayerPrefs.SetString(key, string.Join(",", array));
	}

	public static void SetFloatArray(string key, float[] array)
	{
		PlayerPrefs.SetString(key, string.Join(",", array.Select(f => f.ToString("R", CultureInfo.InvariantCulture))));
	}
}
