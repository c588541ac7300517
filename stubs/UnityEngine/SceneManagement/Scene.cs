// Stand-in for the Unity engine's Scene.
namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; }
		public int buildIndex { get; }

		public Scene(string name, int buildIndex)
		{
			this.name = name;
			this.buildIndex = buildIndex;
		}
	}
}
