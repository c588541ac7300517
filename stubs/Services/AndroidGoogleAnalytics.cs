// Stand-in for the device plug-in's AndroidGoogleAnalytics: screen views are only printed.
using System;
using SA.Common.Pattern;

public class AndroidGoogleAnalytics : Singleton<AndroidGoogleAnalytics>
{
	public void SendView(string name)
	{
		Console.WriteLine("[Analytics] SendView " + name);
	}
}
