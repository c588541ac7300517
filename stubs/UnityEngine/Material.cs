// Stand-in for the Unity engine's Material.
namespace UnityEngine
{
	public class Material : Object
	{
		public Texture mainTexture;
	}
}
