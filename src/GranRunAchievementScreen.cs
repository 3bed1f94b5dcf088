/*
 * Groups the achievement screen's art, text styles and control slots in one [Serializable] holder,
 * which the reflection passes reach through the component that owns it. There, each null GUIStyle
 * field gets a new style named after the field. An existing SmartTexture2D with an empty
 * TextureName takes its field's name.
 */
using System;
using UnityEngine;

/// <summary>
/// The achievements screen: its textures and styles from the inspector, and the controls that
/// MenuSys builds from them.
/// </summary>
[Serializable]
public class GranRunAchievementScreen
{
	public GUITextureControl TextureControlTitle;

	public SmartTexture2D TextureTitle;
	public SmartTexture2D TextureAchievementOff;
	public SmartTexture2D TextureAchievementOn;
	public SmartTexture2D TextureBestScore;
	public SmartTexture2D TextureCoins;
	public SmartTexture2D TextureDivider;
	public SmartTexture2D TextureFarthestDistance;
	public SmartTexture2D TextureMostCoins;
	public SmartTexture2D TextureMultiplier;
	public SmartTexture2D TextureTotalCoins;
	public SmartTexture2D TextureTotalDistance;

	public GUIStyle StyleAchievementTitleText;
	public GUIStyle StyleAchievementStatText;
	public GUIStyle StyleAchievementDescriptionText;

	public GUIScrollViewControl RectAchievements;

	public GUILabelControl LabelMultiplier;
	public GUILabelControl LabelCoins;
	public GUILabelControl LabelBestScore;
	public GUILabelControl LabelMostCoins;
	public GUILabelControl LabelFarthestDistance;
	public GUILabelControl LabelTotalCoins;
	public GUILabelControl LabelTotalDistance;

	/// <summary>
	/// Neither FillDefaults nor FillArt creates arrays, so this stays as the owner leaves it.
	/// </summary>
	public GUITextureControl[] AchievementIcons;
}
