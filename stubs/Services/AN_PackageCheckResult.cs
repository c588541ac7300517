// Stand-in for the device plug-in's AN_PackageCheckResult: whether the asked app is installed.
public class AN_PackageCheckResult
{
	public string packageName;
	readonly bool succeeded;

	public AN_PackageCheckResult(string packageName, bool succeeded)
	{
		this.packageName = packageName;
		this.succeeded = succeeded;
	}

	public bool IsSucceeded { get { return succeeded; } }
}
