using System;
using UnityEngine;

/// <summary>
/// The in-run HUD: the boost buttons' styles and rects, the score and coin panels, and the
/// textures of the counters.
/// </summary>
[Serializable]
public class GranRunHUDTextures
{
	public GUIStyle ButtonBoost;
	public GUIStyle ButtonSuperBoost;
	public GUIStyle ButtonSuperResurrection;

	public Rect RectBoost;
	public Rect RectSuperBoost;
	public Rect RectSuperResurrection;

	public GUITexture CoinPanelBack;
	public GUITexture ScorePanelBack;

	public Texture2D HUDCoinBack;
	public Texture2D HUDScoreTexture;
	public Texture2D HUDMultiplierFill;
	public Texture2D HUDMultiplierGlow;
	public Texture2D HUDMultiplierTexture;

	public SmartTexture2D s_TexCoinPanelBack;
	public SmartTexture2D s_TexScorePanelBack;
	public SmartTexture2D stChavsBashed;
	public SmartTexture2D stChavsBashedBack;
	public SmartTexture2D stDoubleJumpBack;
	public SmartTexture2D stResurrectionBack;
}
