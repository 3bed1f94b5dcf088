// Stand-in for the house-ad manager (the maker's own full-screen ads, listed in an XML file on its
// server): there is no house-ad server, so nothing is fetched and no ad ever shows.
using System;

public class AVHouseAdManager
{
	private static AVHouseAdManager m_Manager;

	public static AVHouseAdManager Manager
	{
		get
		{
			if (m_Manager == null)
			{
				m_Manager = new AVHouseAdManager();
			}
			return m_Manager;
		}
	}

	public void GetXMLFromServer(bool showAd)
	{
		Console.WriteLine("House ads: no server, nothing fetched");
	}

	/// <summary>Nothing is ever fetched, so no full-screen house ad is ever up.</summary>
	public bool IsFullscreenAdShowing()
	{
		return false;
	}
}
