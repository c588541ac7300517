// Stand-in for the device plug-in's GooglePlayConnectionResult: how a sign-in ended.
public class GooglePlayConnectionResult
{
	readonly bool success;

	public GooglePlayConnectionResult(bool success)
	{
		this.success = success;
	}

	public bool IsSuccess { get { return success; } }
}
