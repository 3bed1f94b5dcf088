/*
 * Only GUIStyle fields, each of which Serializer.FillDefaults creates with its field's name when
 * the holder is filled; so a button drawn with Play records the name Play, and "tap Play" can find
 * it.
 */
using System;
using UnityEngine;

/// <summary>
/// The menu buttons' styles, set in the inspector.
/// </summary>
[Serializable]
public class GranRunGUIButtonStyles
{
	public GUIStyle Achievements;
	public GUIStyle CustomerButton;
	public GUIStyle FBButton;
	public GUIStyle Facebook250Icon;
	public GUIStyle Home;
	public GUIStyle MoreCoinsBronze;
	public GUIStyle MoreCoinsDiamond;
	public GUIStyle MoreCoinsGold;
	public GUIStyle MoreCoinsGoldLarge;
	public GUIStyle MoreCoinsSilver;
	public GUIStyle Play;
	public GUIStyle RemoveAdsButton;
	public GUIStyle Restore;
	public GUIStyle RunAgain;
	public GUIStyle Settings;
	public GUIStyle Store;
	public GUIStyle Twitter250Icon;
	public GUIStyle TwitterIcon;
	public GUIStyle UnlockCostume;
}
