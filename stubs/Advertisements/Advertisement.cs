// Stand-in for the Unity Ads plug-in: no ad network here, so a video "shows" by printing a device
// line and always plays to the end.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Finished,
		Skipped,
		Failed
	}

	public class ShowOptions
	{
		/// <summary>Called with how the video ended.</summary>
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		private static bool m_Initialized;

		public static bool isSupported
		{
			get { return true; }
		}

		public static bool allowPrecache;

		public static void Initialize(string gameId, bool testMode)
		{
			m_Initialized = true;
			Console.WriteLine("Ads: initialized (game id " + gameId + ", test mode " + testMode + ")");
		}

		public static bool IsReady(string placement)
		{
			return m_Initialized;
		}

		public static bool isReady()
		{
			return m_Initialized;
		}

		/// <summary>Shows the placement's video, which always plays to the end.</summary>
		public static void Show(string placement, ShowOptions options)
		{
			Console.WriteLine("Ads: video shown (" + placement + "), watched to the end");
			if (options != null && options.resultCallback != null)
			{
				options.resultCallback(ShowResult.Finished);
			}
		}
	}
}
