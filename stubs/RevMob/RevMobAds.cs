// Stand-in for the RevMob ad plug-in (banner and full-screen ads): no ad network here, so it
// prints what it would show or hide.
using System;
using UnityEngine;

public class RevMobAds : MonoBehaviour
{
	public void ShowBanner()
	{
		Console.WriteLine("RevMob: banner shown");
	}

	public void HideBanner()
	{
		Console.WriteLine("RevMob: banner hidden");
	}

	public void AppLovinFullScreen()
	{
		Console.WriteLine("RevMob: full-screen ad shown");
	}
}
