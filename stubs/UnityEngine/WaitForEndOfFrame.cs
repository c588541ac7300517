// Stand-in for the Unity engine's WaitForEndOfFrame: a coroutine resumes when the frame is drawn.
namespace UnityEngine
{
	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}
}
