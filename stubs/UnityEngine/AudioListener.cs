// Stand-in for the Unity engine's AudioListener: pause mutes every sound.
namespace UnityEngine
{
	public static class AudioListener
	{
		public static bool pause;
	}
}
