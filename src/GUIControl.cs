using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of the menu controls: a rect in layout units, scaled by its AVScaleType and placed
/// inside its parent's rect by its Anchor. Children are laid out inside this control's rect.
/// OnUpdate lays the tree out; OnDraw draws it where the last OnUpdate put it.
/// </summary>
public class GUIControl
{
	/// <summary>
	/// Set by the menu while the mouse is over the bottom-right link strip.
	/// </summary>
	public static bool IsMouseOverLink;

	public List<GUIControl> Children = new List<GUIControl>();
	/// <summary>
	/// Hides this control only; each child keeps its own flag.
	/// </summary>
	public bool Active = true;
	public Vector2 Anchor;
	public float Alpha = 1f;

	protected Rect m_Rect;
	protected AVScaleType m_ScaleType = AVScaleType.NoScale;
	/// <summary>
	/// Where the last OnUpdate placed this control, in screen pixels.
	/// </summary>
	protected internal Rect m_DrawRect;

	public GUIControl AddChild(GUIControl child)
	{
		Children.Add(child);
		return child;
	}

	public void SetActiveRecursively(bool active)
	{
		Active = active;
		foreach (GUIControl child in Children)
		{
			child.SetActiveRecursively(active);
		}
	}

	public void OnUpdate(Rect parent, Vector2 anchor)
	{
		Anchor = anchor;
		OnUpdate(parent);
	}

	public virtual void OnUpdate(Rect parent)
	{
		Place(parent);
		foreach (GUIControl child in Children)
		{
			child.OnUpdate(m_DrawRect);
		}
	}

	/// <summary>
	/// Draws this control if it is active and visible, then asks every child to draw.
	/// </summary>
	public virtual void OnDraw(Rect parent)
	{
		if (Active && Alpha > 0f)
		{
			Color color = GUI.color;
			GUI.color = new Color(color.r, color.g, color.b, Alpha);
			Draw();
			GUI.color = color;
		}
		for (int i = 0; i < Children.Count; i++)
		{
			Children[i].OnDraw(m_DrawRect);
		}
	}

	/// <summary>
	/// Draws this control alone at m_DrawRect.
	/// </summary>
	protected virtual void Draw()
	{
	}

	/// <summary>
	/// size = rect size x scale; position = parent position + Anchor x (parent size - size) +
	/// rect position x scale.
	/// </summary>
	protected void Place(Rect parent)
	{
		float scale = Scale();
		float width = m_Rect.width * scale;
		float height = m_Rect.height * scale;
		m_DrawRect = new Rect(parent.x + Anchor.x * (parent.width - width) + m_Rect.x * scale,
			parent.y + Anchor.y * (parent.height - height) + m_Rect.y * scale,
			width, height);
	}

	protected float Scale()
	{
		switch (m_ScaleType)
		{
		case AVScaleType.Height:
			return DrawingSettings.HeightMultiplier;
		case AVScaleType.Width:
			return DrawingSettings.WidthMultiplier;
		default:
			return 1f;
		}
	}
}
