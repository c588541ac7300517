// Stand-in for the device plug-in's AndroidNativeUtility: asks whether an app is installed (none are here).
using System;
using SA.Common.Pattern;
using UnityEngine;

public class AndroidNativeUtility : Singleton<AndroidNativeUtility>
{
	public static event Action<AN_PackageCheckResult> OnPackageCheckResult;

	public void CheckIsPackageInstalled(string packageName)
	{
		Debug.Log("[Device] CheckIsPackageInstalled " + packageName);
		if (OnPackageCheckResult != null) OnPackageCheckResult(new AN_PackageCheckResult(packageName, false));
	}
}
