using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Hands out dynamic fonts, one per name and size, made once and then reused.
/// </summary>
public class AVFontManager
{
	private static AVFontManager m_Manager;

	private Dictionary<string, Font> m_Fonts = new Dictionary<string, Font>();

	public static AVFontManager Manager
	{
		get
		{
			if (m_Manager == null)
			{
				m_Manager = new AVFontManager();
			}
			return m_Manager;
		}
	}

	public Font GetFont(string name, int size)
	{
		string key = name + "/" + size;
		Font font;
		if (!m_Fonts.TryGetValue(key, out font))
		{
			font = Font.CreateDynamicFontFromOSFont(name, size);
			m_Fonts[key] = font;
		}
		return font;
	}
}
