// Stand-in for the Unity engine's Resources: the game's art is not shipped, so each path gives a
// blank placeholder of the asked type, named after the path's last part, the same one each time.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

		public static Object Load(string path)
		{
			return Load(path, typeof(GameObject));
		}

		public static Object Load(string path, Type type)
		{
			string key = path + "|" + type.FullName;
			if (assets.TryGetValue(key, out Object asset)) return asset;
			string name = path.Substring(path.LastIndexOf('/') + 1);
			if (type == typeof(GameObject) || type == typeof(Object))
				asset = new GameObject(name, true);
			else if (typeof(Component).IsAssignableFrom(type))
				asset = new GameObject(name, true).AddComponent(type);
			else
			{
				asset = type == typeof(Texture2D) ? new Texture2D(1, 1) : (Object)Activator.CreateInstance(type);
				asset.name = name;
			}
			assets[key] = asset;
			return asset;
		}

		public static void UnloadUnusedAssets()
		{
		}
	}
}
