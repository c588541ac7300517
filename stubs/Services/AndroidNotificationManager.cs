// Stand-in for the device plug-in's AndroidNotificationManager: local notifications, kept in a list.
using System;
using System.Collections.Generic;
using SA.Common.Pattern;

public class AndroidNotificationManager : Singleton<AndroidNotificationManager>
{
	/// <summary>The notification the game was opened from; -1 = not opened from one. Set by the start or a test.</summary>
	public int launchNotificationId = -1;
	public List<AndroidNotificationBuilder> scheduled = new List<AndroidNotificationBuilder>();

	public event Action<int> OnNotificationIdLoaded;

	public void CancelAllLocalNotifications()
	{
		Console.WriteLine("[Notifications] CancelAllLocalNotifications");
		scheduled.Clear();
	}

	public void LocadAppLaunchNotificationId()
	{
		Console.WriteLine("[Notifications] LocadAppLaunchNotificationId " + launchNotificationId);
		// The game is opened from a notification once: later asks (resume, scene loads) get none.
		int id = launchNotificationId;
		launchNotificationId = -1;
		if (id != -1 && OnNotificationIdLoaded != null) OnNotificationIdLoaded(id);
	}

	public int ScheduleLocalNotification(AndroidNotificationBuilder builder)
	{
		Console.WriteLine("[Notifications] ScheduleLocalNotification " + builder.Id + " " + builder.Title + " / " + builder.Message + " in " + builder.Time + " s");
		scheduled.Add(builder);
		return builder.Id;
	}
}
