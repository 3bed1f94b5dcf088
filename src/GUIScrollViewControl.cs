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
	private float m_ScrollOffset;
	private bool m_Dragging;
	private float m_LastMouseY;

	public GUIScrollViewControl(Rect view, Rect content, AVScaleType scaleType)
	{
		m_Rect = view;
		m_ContentRect = content;
		m_ScaleType = scaleType;
	}

	public bool IsScrollAtTop()
	{
		return m_ScrollOffset >= 0f;
	}

	public bool IsScrollAtBottom()
	{
		return m_ScrollOffset <= MinScroll();
	}

	public override void OnUpdate(Rect parent)
	{
		Place(parent);

		// Input.mousePosition has y up, GUI rects y down: a finger moving up moves the content up.
		if (Input.GetMouseButtonDown(0))
		{
			m_Dragging = m_DrawRect.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
			m_LastMouseY = Input.mousePosition.y;
		}
		else if (m_Dragging && Input.GetMouseButton(0))
		{
			m_ScrollOffset -= Input.mousePosition.y - m_LastMouseY;
			m_LastMouseY = Input.mousePosition.y;
		}
		else
		{
			m_Dragging = false;
		}
		m_ScrollOffset = Mathf.Clamp(m_ScrollOffset, MinScroll(), 0f);

		float scale = Scale();
		Rect content = new Rect(m_DrawRect.x + m_ContentRect.x * scale, m_DrawRect.y + m_ContentRect.y * scale + m_ScrollOffset,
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
