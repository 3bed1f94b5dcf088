using System;
using UnityEngine;

/// <summary>
/// The tutorial hints: their textures from the inspector, the controls MenuSys builds from them,
/// and the alpha that fades the hint on show.
/// </summary>
[Serializable]
public class GranRunTutorialScreen
{
	public Texture2D ChavBashTex;
	public Texture2D JumpTex;
	public Texture2D SlideTex;
	public Texture2D CornerTex;
	public Texture2D TiltTex;
	public Texture2D MultiplierTex;
	public Texture2D TexUpArrow;
	public Texture2D TexDownArrow;
	public Texture2D TexLeftArrow;
	public Texture2D TexRightArrow;

	public GUITextureControl ControlChavBashTexture;
	public GUITextureControl ControlJumpTexture;
	public GUITextureControl ControlSlideTexture;
	public GUITextureControl ControlCornerTexture;
	public GUITextureControl ControlTiltTexture;
	public GUITextureControl ControlMultiplierTexture;
	public GUITextureControl ControlUpArrow;
	public GUITextureControl ControlDownArrow;
	public GUITextureControl ControlLeftArrow;
	public GUITextureControl ControlRightArrow;

	public float TutorialAlpha;
}
