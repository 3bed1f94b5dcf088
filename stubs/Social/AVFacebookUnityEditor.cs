// Stand-in for the Facebook plug-in as it runs in the editor: no sign-in, so the player is never
// logged in; posts, likes and log-ins are printed instead of sent.
using System;

public class AVFacebookUnityEditor : AVFacebookUnity
{
	public override string AddLink()
	{
		return string.Empty;
	}

	public override void CovertPost(string msg)
	{
		Console.WriteLine("Facebook: post \"" + msg + "\"");
	}

	public override bool IsLoggedIn()
	{
		return false;
	}

	public override void Like()
	{
		Console.WriteLine("Facebook: like");
	}

	public override void Login()
	{
		Console.WriteLine("Facebook: log-in asked, no sign-in in the editor");
	}

	public override void PostMessage(string msg)
	{
		Console.WriteLine("Facebook: post \"" + msg + "\"");
	}

	public override void PostScore(int score)
	{
		Console.WriteLine("Facebook: score " + score + " posted");
	}
}
