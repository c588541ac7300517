// Stand-in for the video-ads package's ShowOptions: who hears how the video ended.
namespace UnityEngine.Advertisements
{
	public class ShowOptions
	{
		public System.Action<ShowResult> resultCallback;
	}
}
