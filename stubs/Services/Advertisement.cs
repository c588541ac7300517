// Stand-in for the video-ads package's Advertisement: the video plays to its end at once.
using System;

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		/// <summary>What the next videos report; a test may set another.</summary>
		public static ShowResult result = ShowResult.Finished;

		public static void Show(string placementId, ShowOptions options)
		{
			Console.WriteLine("[Ads] Show " + placementId + " " + result);
			if (options != null && options.resultCallback != null) options.resultCallback(result);
		}
	}
}
