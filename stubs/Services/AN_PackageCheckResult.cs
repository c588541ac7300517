// Stand-in for the device plug-in's AN_PackageCheckResult: whether the asked app is installed.
public class AN_PackageCheckResult
{
	readonly bool succeeded;

	public AN_PackageCheckResult(bool succeeded)
	{
		this.succeeded = succeeded;
	}

	public bool IsSucceeded { get { return succeeded; } }
}
