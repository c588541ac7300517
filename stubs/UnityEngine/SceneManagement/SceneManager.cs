// Stand-in for the Unity engine's SceneManager: a load ends the current scene's objects at the end
// of the frame and has the start build the new one.
namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName)
		{
			EngineLoop.RequestScene(sceneName);
		}

		public static void LoadScene(int sceneBuildIndex)
		{
			EngineLoop.RequestScene(EngineLoop.buildScenes[sceneBuildIndex]);
		}

		public static Scene GetActiveScene()
		{
			return EngineLoop.activeScene;
		}
	}
}
