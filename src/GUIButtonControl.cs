/*
 * Draws one GUI.Button with the stored style and text at m_DrawRect, not the raw m_Rect, and calls
 * the stored callback at once on the frame the button reports a press; the anchored constructor
 * runs the plain one first and then sets Anchor.
 */
using System;
using UnityEngine;

/// <summary>
/// A button over its rect; a press calls its callback.
/// </summary>
public class GUIButtonControl : GUIControl
{
	private GUIStyle m_Style;
	private string m_Text;
	private Action m_Callback;

	public GUIButtonControl(GUIStyle style, string text, Rect rect, Action callback, AVScaleType scaleType)
	{
		m_Style = style;
		m_Text = text;
		m_Rect = rect;
		m_Callback = callback;
		m_ScaleType = scaleType;
	}

	public GUIButtonControl(GUIStyle style, string text, Rect rect, Action callback, AVScaleType scaleType, Vector2 anchor) : this(style, text, rect, callback, scaleType)
	{
		Anchor = anchor;
	}

	protected override void Draw()
	{
		if (GUI.Button(m_DrawRect, m_Text, m_Style))
		{
			m_Callback();
		}
	}
}
