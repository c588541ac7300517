// Stand-in for the device plug-in's AndroidGoogleAnalytics: screen views are only printed.
using SA.Common.Pattern;
using UnityEngine;

public class AndroidGoogleAnalytics : Singleton<AndroidGoogleAnalytics>
{
	public void SendView(string name)
	{
		Debug.Log("[Analytics] SendView " + name);
	}
}
