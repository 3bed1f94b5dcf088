using System.Globalization;
using UnityEngine;

/// <summary>
/// Small helpers shared by the menus.
/// </summary>
public static class AVUtility
{
	/// <summary>
	/// Formats a number with thousands separators, e.g. 12345 gives "12,345".
	/// </summary>
	public static string NumberWithCommas(this int value)
	{
		return value.ToString("#,0", CultureInfo.InvariantCulture);
	}

	public static void OpenURL(string url)
	{
		Application.OpenURL(url);
	}
}
