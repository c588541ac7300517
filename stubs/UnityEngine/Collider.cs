// Stand-in for the Unity engine's 3D Collider: the start delivers its trigger contacts.
namespace UnityEngine
{
	public class Collider : Behaviour
	{
	}
}
