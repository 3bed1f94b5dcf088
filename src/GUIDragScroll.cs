using UnityEngine;

/// <summary>
/// Scrolling by a vertical drag: a press that starts inside the scrolling area moves Offset with
/// the finger, clamped between the lowest offset and 0. A press whose finger moved is a scroll,
/// not a tap.
/// </summary>
public class GUIDragScroll
{
	/// <summary>
	/// How far the content has moved up, in pixels: 0 at the top, negative when scrolled down.
	/// </summary>
	public float Offset;
	/// <summary>
	/// Whether the finger has moved in the area since the last press began.
	/// </summary>
	public bool Moved;

	private bool m_Dragging;
	private float m_LastMouseY;

	/// <summary>
	/// pressInside tells whether a press starting this frame lies in the scrolling area.
	/// </summary>
	public void Update(bool pressInside, float minOffset)
	{
		if (Input.GetMouseButtonDown(0))
		{
			m_Dragging = pressInside;
			Moved = false;
			m_LastMouseY = Input.mousePosition.y;
		}
		else if (m_Dragging && Input.GetMouseButton(0))
		{
			// Mouse y is up, GUI y is down: a finger moving up moves the content up.
			Offset -= Input.mousePosition.y - m_LastMouseY;
			Moved |= Input.mousePosition.y != m_LastMouseY;
			m_LastMouseY = Input.mousePosition.y;
		}
		else
		{
			m_Dragging = false;
		}
		Offset = Mathf.Clamp(Offset, minOffset, 0f);
	}
}
