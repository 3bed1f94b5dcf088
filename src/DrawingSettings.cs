using UnityEngine;

/// <summary>
/// Screen scale factors against the layout's reference size of 640 x 960, and the shared fade
/// texture drawn behind the menus.
/// </summary>
public static class DrawingSettings
{
	public static float WidthMultiplier = 1f;
	public static float HeightMultiplier = 1f;
	public static Texture2D FadeTexture;

	/// <summary>
	/// Reads the screen size and builds the translucent black fade texture.
	/// </summary>
	public static void DetectDimensions()
	{
		WidthMultiplier = Screen.width / 640f;
		HeightMultiplier = Screen.height / 960f;

		FadeTexture = new Texture2D(1, 1);
		FadeTexture.name = "FadeTexture";
		FadeTexture.SetPixel(0, 0, new Color(0f, 0f, 0f, 0.5f));
		FadeTexture.Apply();
	}
}
