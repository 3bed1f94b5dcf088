using UnityEngine;

/// <summary>
/// Scrolling by a vertical drag: a press that starts inside the scrolling area moves Offset with
/// the finger, clamped between the lowest offset and 0.
/// </summary>
public class GUIDragScroll
{
	/// <summary>
	/// How far the content has moved up, in pixels: 0 at the top, negative when scrolled down.
	/// </summary>
	public float Offset;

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
			m_LastMouseY = Input.mousePosition.y;
		}
		else if (m_Dragging && Input.GetMouseButton(0))
		{
			// Mouse y is up, GUI y is down: a finger moving up moves the content up.
			Offset -= Input.mousePosition.y - m_LastMouseY;
			m_LastMouseY = Input.mousePosition.y;
		}
		else
		{
			m_Dragging = false;
		}
		Offset = Mathf.Clamp(Offset, minOffset, 0f);
	}
}
