// Stand-in for the device plug-in's GooglePlayConnection: signing in to the game services always succeeds.
using System;
using SA.Common.Pattern;

public class GooglePlayConnection : Singleton<GooglePlayConnection>
{
	public static GPConnectionState State = GPConnectionState.STATE_DISCONNECTED;
	public static event Action<GooglePlayConnectionResult> ActionConnectionResultReceived;

	public void Connect()
	{
		Console.WriteLine("[GooglePlay] Connect");
		State = GPConnectionState.STATE_CONNECTED;
		GooglePlayManager.Instance.player = new GooglePlayerTemplate();
		if (ActionConnectionResultReceived != null) ActionConnectionResultReceived(new GooglePlayConnectionResult(true));
	}
}
