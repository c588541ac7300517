// Stand-in for the Unity engine's Screen: the device's size, set by the start.
namespace UnityEngine
{
	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}
}
