/*
 * Parsing helpers: hex colours ("#RRGGBB", "#RRGGBBAA", or without '#') and lenient integers.
 */
using System;
using UnityEngine;

public static class Utilities
{
	public static Color ToColor(string hex)
	{
		return ToColor32(hex);
	}

	public static Color32 ToColor32(string hex)
	{
		hex = hex.TrimStart('#');
		byte a = hex.Length >= 8 ? Convert.ToByte(hex.Substring(6, 2), 16) : (byte)255;
		return new Color32(Convert.ToByte(hex.Substring(0, 2), 16), Convert.ToByte(hex.Substring(2, 2), 16), Convert.ToByte(hex.Substring(4, 2), 16), a);
	}

	public static int ToInt(string text)
	{
		int value;
		int.TryParse(text, out value);
		return value;
	}
}
