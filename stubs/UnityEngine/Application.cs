// Stand-in for the Unity engine's Application.
using System;

namespace UnityEngine
{
	public static class Application
	{
		public static int targetFrameRate = -1;
		public static SystemLanguage systemLanguage = SystemLanguage.English;

		/// <summary>
		/// This only prints the address, while Unity opens it.
		/// </summary>
		public static void OpenURL(string url)
		{
			Console.WriteLine("[Application] OpenURL " + url);
		}
	}
}
