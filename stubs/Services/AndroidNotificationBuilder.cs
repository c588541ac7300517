// Stand-in for the device plug-in's AndroidNotificationBuilder: what a local notification says and when.
public class AndroidNotificationBuilder
{
	readonly int id;
	readonly string title;
	readonly string message;
	readonly int time;

	/// <summary>time: seconds from now.</summary>
	public AndroidNotificationBuilder(int id, string title, string message, int time)
	{
		this.id = id;
		this.title = title;
		this.message = message;
		this.time = time;
	}

	public int Id { get { return id; } }
	public string Title { get { return title; } }
	public string Message { get { return message; } }
	public int Time { get { return time; } }
}
