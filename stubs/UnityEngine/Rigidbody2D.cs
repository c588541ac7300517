// Stand-in for the Unity engine's Rigidbody2D: no physics runs; it keeps what the game sets.
namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		public float angularVelocity;
		public float angularDrag;
	}
}
