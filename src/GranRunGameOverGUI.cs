using System;
using UnityEngine;

/// <summary>
/// The game-over and outfit screen: its textures and styles from the inspector, and the controls
/// and rects that MenuSys builds from them.
/// </summary>
[Serializable]
public class GranRunGameOverGUI
{
	public GUITextureControl ControlBackPanel;
	public GUITextureControl ControlScoreTitle;
	public GUITextureControl ControlStoreCount;
	public GUITextureControl ControlTexLeft;
	public GUITextureControl ControlTexRight;
	public GUITextureControl ControlPadlock;

	public Texture2D TexturePanel;
	public Texture2D TextureScore;
	public Texture2D TextureDistance;
	public Texture2D TextureCoins;
	public Texture2D TextureMultiplier;
	public Texture2D TextureStoreCount;
	public Texture2D TextureLeftArrow;
	public Texture2D TextureRightArrow;
	public Texture2D TextureCharacterDot;
	public Texture2D TextureCharacterDotSelect;
	public Texture2D TexturePadlock;
	public Texture2D TextureHighScoreStar;
	public Texture2D TextureHighScoreText;

	public GUILabelControl LabelScoreText;
	public GUILabelControl LabelDistanceText;
	public GUILabelControl LabelCoinsText;
	public GUILabelControl LabelMultiplierText;
	public GUILabelControl LabelStoreCount;

	public GUIStyle StyleScoreText;
	public GUIStyle StyleStatsText;
	public GUIStyle StyleDeathReasonText;
	public GUIStyle StyleStoreCounterText;

	public GUIButtonControl ButtonStore;
	public GUIButtonControl ControlRunAgainButton;
	public GUIButtonControl ControlUnlockCostumeButton;
	public GUIButtonControl ControlPad;

	/// <summary>One dot per outfit in the carousel; the selected one is drawn highlighted.</summary>
	public GUITextureControl[] SelectionDots;

	public Rect RectHighScoreStar;
	public Rect RectHighScoreText;
}
