// Stand-in for the Unity engine's AudioClip: a named sound with no samples.
namespace UnityEngine
{
	public class AudioClip : Object
	{
	}
}
