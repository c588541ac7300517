// Stand-in for the device plug-in's AndroidNativeUtility: asks whether an app is installed (none are here).
using System;
using SA.Common.Pattern;

public class AndroidNativeUtility : Singleton<AndroidNativeUtility>
{
	public static event Action<AN_PackageCheckResult> OnPackageCheckResult;

	public void CheckIsPackageInstalled(string packageName)
	{
		Console.WriteLine("[Device] CheckIsPackageInstalled " + packageName);
		if (OnPackageCheckResult != null) OnPackageCheckResult(new AN_PackageCheckResult(false));
	}
}
