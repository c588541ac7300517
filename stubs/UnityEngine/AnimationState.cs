// Stand-in for the Unity engine's AnimationState: a clip's length (no art: 0 unless set).
namespace UnityEngine
{
	public class AnimationState
	{
		public string name;
		public float length;
	}
}
