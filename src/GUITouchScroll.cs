using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The store's scrolling list of rows. Rows of rowSize are stacked rowSpacing apart, centred
/// horizontally, inside a window that leaves windowMargin.y free at the top and the bottom of the
/// screen. OnUpdate scrolls the list by dragging; OnGUI draws the rows that fit in the window, and
/// a tap on a row, not a drag, calls its callback.
/// </summary>
public class GUITouchScroll : MonoBehaviour
{
	public List<GUITouchScrollButton> m_Buttons = new List<GUITouchScrollButton>();
	public Vector2 rowSize;
	public Vector2 windowMargin;
	public float rowSpacing;

	public GUIStyle RowStyle;
	public GUIStyle DescriptionStyle;
	public GUIStyle PriceStyle;
	public GUIStyle CountStyle;

	private GUIDragScroll m_Scroll = new GUIDragScroll();

	/// <summary>
	/// Scrolls by the vertical movement of a press that started inside the window.
	/// </summary>
	public void OnUpdate()
	{
		float guiY = Screen.height - Input.mousePosition.y;
		m_Scroll.Update(guiY >= WindowTop() && guiY <= WindowBottom(), Mathf.Min(0f, WindowBottom() - WindowTop() - ListHeight()));
	}

	public bool CanShowUpArrow()
	{
		return m_Scroll.Offset < 0f;
	}

	public bool CanShowDownArrow()
	{
		return WindowTop() + m_Scroll.Offset + ListHeight() > WindowBottom();
	}

	private void OnGUI()
	{
		for (int i = 0; i < m_Buttons.Count; i++)
		{
			Rect row = RowRect(i);
			if (row.yMin < WindowTop() || row.yMax > WindowBottom())
			{
				continue;
			}
			GUITouchScrollButton button = m_Buttons[i];
			if (GUI.Button(row, string.Empty, RowStyle) && !m_Scroll.Moved)
			{
				button.Callback();
			}
			button.OnDraw(row, this);
		}
	}

	private Rect RowRect(int index)
	{
		return new Rect((Screen.width - rowSize.x) / 2f, WindowTop() + m_Scroll.Offset + index * (rowSize.y + rowSpacing), rowSize.x, rowSize.y);
	}

	private float ListHeight()
	{
		if (m_Buttons.Count == 0)
		{
			return 0f;
		}
		return m_Buttons.Count * rowSize.y + (m_Buttons.Count - 1) * rowSpacing;
	}

	private float WindowTop()
	{
		return windowMargin.y;
	}

	private float WindowBottom()
	{
		return Screen.height - windowMargin.y;
	}
}
