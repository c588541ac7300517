// Stand-in for the Unity engine's Time: the loop's clock.
namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get { return EngineLoop.deltaTime; } }
		public static int frameCount { get { return EngineLoop.frameCount; } }
	}
}
