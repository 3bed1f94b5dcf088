/*
 * Holds either a Texture2D or a SmartTexture2D, each with a plain and an anchored constructor that
 * first runs the plain one, and draws it at m_DrawRect whenever Draw is called.
 */
using UnityEngine;

/// <summary>
/// Draws a texture over its rect: DrawTex when set, otherwise DrawTexture.
/// </summary>
public class GUITextureControl : GUIControl
{
	public Texture2D DrawTexture { get; set; }
	public SmartTexture2D DrawTex { get; set; }

	public GUITextureControl(Texture2D texture, Rect rect, AVScaleType scaleType)
	{
		DrawTexture = texture;
		m_Rect = rect;
		m_ScaleType = scaleType;
	}

	public GUITextureControl(Texture2D texture, Rect rect, AVScaleType scaleType, Vector2 anchor) : this(texture, rect, scaleType)
	{
		Anchor = anchor;
	}

	public GUITextureControl(SmartTexture2D texture, Rect rect, AVScaleType scaleType)
	{
		DrawTex = texture;
		m_Rect = rect;
		m_ScaleType = scaleType;
	}

	public GUITextureControl(SmartTexture2D texture, Rect rect, AVScaleType scaleType, Vector2 anchor) : this(texture, rect, scaleType)
	{
		Anchor = anchor;
	}

	protected override void Draw()
	{
		// DrawTex wins even when DrawTexture is also set; when the texture handed over is null,
		// GUI.DrawTexture logs a warning and records nothing.
		if (DrawTex != null)
		{
			GUI.DrawTexture(m_DrawRect, DrawTex.Texture);
		}
		else
		{
			GUI.DrawTexture(m_DrawRect, DrawTexture);
		}
	}
}
