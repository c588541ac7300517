// Stand-in for the Unity engine's 2D Collider: the start delivers its trigger contacts.
namespace UnityEngine
{
	public class Collider2D : Behaviour
	{
	}
}
