using UnityEngine;

/// <summary>
/// A view rect showing part of a taller content rect. Children are laid out in the content rect,
/// moved by the scroll offset; dragging inside the view scrolls it.
/// </summary>
public class GUIScrollViewControl : GUIControl
{
	private Rect m_ContentRect;
	/// <summary>
	/// Content offset in pixels, from 0 (top) down to MinScroll() (bottom).
	/// </summary>
	private GUIDragScroll m_Scroll = new GUIDragScroll();

	public GUIScrollViewControl(Rect view, Rect content, AVScaleType scaleType)
	{
		m_Rect = view;
		m_ContentRect = content;
		m_ScaleType = scaleType;
	}

	public bool IsScrollAtTop()
	{
		return m_Scroll.Offset >= 0f;
	}

	public bool IsScrollAtBottom()
	{
		return m_Scroll.Offset <= MinScroll();
	}

	public override void OnUpdate(Rect parent)
	{
		Place(parent);

		// Input.mousePosition has y up, GUI rects y down.
		m_Scroll.Update(m_DrawRect.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y)), MinScroll());

		float scale = Scale();
		Rect content = new Rect(m_DrawRect.x + m_ContentRect.x * scale, m_DrawRect.y + m_ContentRect.y * scale + m_Scroll.Offset,
			m_ContentRect.width * scale, m_ContentRect.height * scale);
		foreach (GUIControl child in Children)
		{
			child.OnUpdate(content);
		}
	}

	/// <summary>
	/// Draws the children that overlap the view rect; those wholly outside it are skipped.
	/// </summary>
	public override void OnDraw(Rect parent)
	{
		for (int i = 0; i < Children.Count; i++)
		{
			Rect child = Children[i].m_DrawRect;
			if (child.xMax > m_DrawRect.xMin && child.xMin < m_DrawRect.xMax && child.yMax > m_DrawRect.yMin && child.yMin < m_DrawRect.yMax)
			{
				Children[i].OnDraw(m_DrawRect);
			}
		}
	}

	private float MinScroll()
	{
		return Mathf.Min(0f, -(m_ContentRect.height - m_Rect.height) * Scale());
	}
}
