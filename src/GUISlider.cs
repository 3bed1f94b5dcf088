using UnityEngine;

/// <summary>
/// A horizontal slider in plain pixels: a track texture with a thumb at sliderPos (0 to 1).
/// </summary>
public class GUISlider
{
	public float sliderPos;

	private SmartTexture2D m_Track;
	private SmartTexture2D m_Thumb;
	private Rect m_Rect;

	public GUISlider(SmartTexture2D track, SmartTexture2D thumb, Rect rect)
	{
		m_Track = track;
		m_Thumb = thumb;
		m_Rect = rect;
	}

	/// <summary>
	/// Draws the track over the rect and a square thumb, as tall as the track, centred on sliderPos.
	/// </summary>
	public void OnGUI(int id)
	{
		GUI.DrawTexture(m_Rect, m_Track.Texture);
		float size = m_Rect.height;
		GUI.DrawTexture(new Rect(m_Rect.x + sliderPos * m_Rect.width - size / 2f, m_Rect.y, size, size), m_Thumb.Texture);
	}

	/// <summary>
	/// Moves the thumb to a GUI point (y from the top) level with the slider; a point past either
	/// end puts it at that end.
	/// </summary>
	public void UpdateSlider(Vector2 point)
	{
		if (point.y >= m_Rect.yMin && point.y < m_Rect.yMax)
		{
			sliderPos = Mathf.Clamp01((point.x - m_Rect.x) / m_Rect.width);
		}
	}
}
