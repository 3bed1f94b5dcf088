using UnityEngine;

/// <summary>
/// Draws DrawText over its rect in its style.
/// </summary>
public class GUILabelControl : GUIControl
{
	public string DrawText { get; set; }

	private GUIStyle m_Style;

	public GUILabelControl(string text, Rect rect, GUIStyle style, AVScaleType scaleType)
	{
		DrawText = text;
		m_Rect = rect;
		m_Style = style;
		m_ScaleType = scaleType;
	}

	protected override void Draw()
	{
		GUI.Label(m_DrawRect, DrawText, m_Style);
	}
}
