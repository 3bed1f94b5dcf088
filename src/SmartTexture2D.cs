using System;
using UnityEngine;

/// <summary>
/// A texture named by its resource path. It is loaded on first use and can be unloaded to free
/// memory; the next use loads it again.
/// </summary>
[Serializable]
public class SmartTexture2D
{
	public string TextureName;

	private Texture2D m_Texture;

	public Texture2D Texture
	{
		get
		{
			if (m_Texture == null)
			{
				m_Texture = Resources.Load(TextureName) as Texture2D;
			}
			return m_Texture;
		}
	}

	public void Unload()
	{
		m_Texture = null;
	}
}
