// Stand-in for the Twitter plug-in: prints the tweet instead of sending it.
using System;

public class AVTwitterUnity
{
	private static AVTwitterUnity m_Instance;

	public static AVTwitterUnity Instance
	{
		get
		{
			if (m_Instance == null)
			{
				m_Instance = new AVTwitterUnity();
			}
			return m_Instance;
		}
	}

	public void PostMessage(string msg)
	{
		Console.WriteLine("Twitter: tweet \"" + msg + "\"");
	}
}
