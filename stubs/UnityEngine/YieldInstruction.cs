// Stand-in for the Unity engine's yield instructions.
namespace UnityEngine
{
	public class YieldInstruction
	{
	}
}
