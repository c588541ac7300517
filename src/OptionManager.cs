/*
 * Stores the notification and mute settings in PlayerPrefs and keeps the UI toggles in step with
 * them. Local reminders exist only while the app is in the background: pausing schedules four of
 * them, and Start or resuming cancels every pending one. The Facebook button checks asynchronously
 * whether the app is installed, then opens either the app or the web page.
 */
using UnityEngine;

public class OptionManager : MonoBehaviour {

	public UIToggle notificationButton;
	public UIToggle[] soundButton;
	public static int addTime = 0;
	
	public static AndroidNotificationBuilder builder1;	
	public static AndroidNotificationBuilder builder2;	
	public static AndroidNotificationBuilder builder3;
	public static AndroidNotificationBuilder builder4;

	public static bool googleButtonWasEnabled = false;

	void Start () {
		AndroidNotificationManager.Instance.CancelAllLocalNotifications();
		
		// A missing key reads as 0, so notifications and mute both start off until the player
		// turns them on.
		if(PlayerPrefs.GetInt("Notifications") == 1){
			notificationButton.value = true;
		}else{
			notificationButton.value = false;
		}
		// The two sound toggles always get opposite values, with index 0 showing mute on.
		if(PlayerPrefs.GetInt("Mute") == 1){
			soundButton[0].value = true;
			soundButton[1].value = false;
		}else{
			soundButton[0].value = false;
			soundButton[1].value = true;
		}

	}

	void OnApplicationPause (bool paused)
	{
		if(paused) {
			Quit();
		}

		if(!paused) {
			AndroidNotificationManager.Instance.CancelAllLocalNotifications();
		}
	}

	public static void Quit()
	{

		NotificationStart();
	}

	public static void NotificationStart()
	{
		// The delays multiply out in seconds to 8 hours, 24 hours, 48 hours and 7 days, for
		// example 8 * 60 * 60 = 28800; ids 1 to 4 keep the four reminders distinct.
		if(PlayerPrefs.GetInt("Notifications") == 1){
			builder1 = new AndroidNotificationBuilder(1, "My Panda", "Your panda is hungry, come and feed it!", 8 * 60 * 60);
			builder2 = new AndroidNotificationBuilder(2, "My Panda", "Your panda is bored, come and play with it!", 24 * 60 * 60);
			builder3 = new AndroidNotificationBuilder(3, "My Panda", "Your daily bonus is waiting for you!", 48 * 60 * 60);
			builder4 = new AndroidNotificationBuilder(4, "My Panda", "Come back now and get 20 diamonds!", 7 * 24 * 60 * 60);

			AndroidNotificationManager.Instance.ScheduleLocalNotification(builder1);
			AndroidNotificationManager.Instance.ScheduleLocalNotification(builder2);
			AndroidNotificationManager.Instance.ScheduleLocalNotification(builder3);
			AndroidNotificationManager.Instance.ScheduleLocalNotification(builder4);
		}
	}

	public void Notification(){
		if(PlayerPrefs.GetInt("Notifications") == 1){
			PlayerPrefs.SetInt("Notifications", 0);
			notificationButton.value = false;
			AndroidNotificationManager.Instance.CancelAllLocalNotifications();

		}else{
			// Turning notifications on only saves the flag; the reminders are scheduled at the
			// next pause.
			notificationButton.value = true;
			PlayerPrefs.SetInt("Notifications", 1);
		}
	}

	public void MuteSound(){
		if(PlayerPrefs.GetInt("Mute") == 1){
			PlayerPrefs.SetInt("Mute", 0);
			soundButton[0].value = false;
			soundButton[1].value = true;
			AudioListener.pause = false;
		}else{
			PlayerPrefs.SetInt("Mute", 1);
			soundButton[0].value = true;
			soundButton[1].value = false;
			// AudioListener.pause stops audio output for the whole game while it is set, not only
			// for one source.
			AudioListener.pause = true;
		}
	}

	public void Policy(){
		Application.OpenURL("http://www.studio-portfolio.example/accuse.html");
	}

	public void Facebook(){
		// The handler is subscribed before the check starts so the result is not missed, and it
		// unsubscribes itself after handling one result.
		AndroidNativeUtility.OnPackageCheckResult += OnPackageCheckResult;
		AndroidNativeUtility.Instance.CheckIsPackageInstalled("com.facebook.katana");
	}

	void OnPackageCheckResult (AN_PackageCheckResult res) {
		// A successful check means the Facebook app is installed, so the page opens in the app;
		// otherwise the web address opens instead.
		if(res.IsSucceeded) {
			Application.OpenURL("fb://page/433426967021031");
		} else {
			Application.OpenURL("http://www.facebook.com/MyPandaPet");
		}
		
		AndroidNativeUtility.OnPackageCheckResult -= OnPackageCheckResult;
	}
}
