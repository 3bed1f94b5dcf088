// Stand-in for the Android native plug-in's Google Play Games connection: a plain stand-in with no
// sign-in, which prints that it connects.
using System;

public class GooglePlayConnection : SA_Singleton<GooglePlayConnection>
{
	public void connect()
	{
		Console.WriteLine("Google Play: connecting");
	}
}
