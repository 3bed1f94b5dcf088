// Stand-in for the native dialog plug-in: prints the confirm box instead of opening it.
using System;

public static class AVDialogBox
{
	public static void showConfirmBox(string title, string text)
	{
		Console.WriteLine("Dialog: " + title + ": " + text);
	}
}
