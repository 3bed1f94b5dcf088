/*
 * Only Texture2D fields; when FillArt reaches this holder, each null one becomes a placeholder
 * named after its field, such as MagnetIcon.
 */
using System;
using UnityEngine;

/// <summary>
/// The icons of the store's rows.
/// </summary>
[Serializable]
public class GranRunStoreIcons
{
	public Texture2D SlowTimeIcon;
	public Texture2D SprintIcon;
	public Texture2D InvincibleIcon;
	public Texture2D CoinMultiplierIcon;
	public Texture2D MagnetIcon;
	public Texture2D TripleValueIcon;
	public Texture2D DoubleJumpIcon;
	public Texture2D ResurrectionIcon;
	public Texture2D OrangeResurrectionIcon;
	public Texture2D BoostIcon;
	public Texture2D DoubleBoostIcon;
	public Texture2D PermaDoubleJump;
	public Texture2D PermaBoost;
	public Texture2D PermaSuperBoost;
}
