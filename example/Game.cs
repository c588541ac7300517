using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;

/// <summary>
/// The engine's part in a launch: it starts the program with its static state fresh, builds the
/// scene that is asked for, and saves the settings when the game is left.
/// </summary>
public static class Game
{
	public static readonly string[] Scenes = { "_Main", "Visit_Player", "Game_Math", "Game_Candy", "Game_Stacker", "Game_Runner", "Game_Rocket", "Game_Ninja", "Game_Jump", "Game_Orbit" };

	/// <summary>
	/// Starts the game on _Main with the PlayerPrefs as they are now; fromNotification is the id of
	/// the local notification the player opened it from, -1 for none.
	/// </summary>
	public static void Launch(int fromNotification = -1)
	{
		ResetStatics(typeof(Loader).Assembly, null);
		ResetStatics(typeof(NGUITools).Assembly, "UnityEngine.");
		AndroidNotificationManager.Instance.launchNotificationId = fromNotification;
		EngineLoop.Reset();
		EngineLoop.buildScenes = Scenes;
		EngineLoop.sceneBuilder = Build;
		EngineLoop.LoadScene("_Main");
		EngineLoop.Frame();
	}

	static void Build(string scene)
	{
		if (scene == "_Main") new MainScene().Build();
		else if (scene == "Visit_Player") new VisitScene().Build();
		else if (Array.IndexOf(Scenes, scene) > 0) new GameScene(scene).Build();
		else throw new ArgumentException("no scene named " + scene);
	}

	/// <summary>The game goes to the background and is closed: the settings are written to disk.</summary>
	public static void Quit()
	{
		EngineLoop.Broadcast("OnApplicationPause", true);
		PlayerPrefs.Save();
	}

	/// <summary>While paused, the device's clock runs on: the saved leaving time moves back that far.</summary>
	public static void Away(float seconds)
	{
		DateTime left = DateTime.FromBinary(long.Parse(PlayerPrefs.GetString("Quit_Time")));
		PlayerPrefs.SetString("Quit_Time", left.AddSeconds(-seconds).ToBinary().ToString());
	}

	public static string Saved(string key)
	{
		string text = PlayerPrefs.GetString(key, null);
		if (text != null) return text;
		float value = PlayerPrefs.GetFloat(key, float.NaN);
		if (!float.IsNaN(value)) return value.ToString(CultureInfo.InvariantCulture);
		return PlayerPrefs.GetInt(key).ToString();
	}

	/// <summary>
	/// A new process starts with every static field at its initial value; tests launch many times
	/// in one process, so the first launch notes those values and each later one puts them back.
	/// </summary>
	static readonly Dictionary<FieldInfo, object> initialValues = new Dictionary<FieldInfo, object>();

	static void ResetStatics(Assembly assembly, string skippedNamespace)
	{
		List<Type> types = new List<Type>();
		foreach (Type type in assembly.GetTypes())
		{
			if (type.IsGenericTypeDefinition || type.Name.Contains("<") || (type.Namespace + ".") == skippedNamespace) continue;
			types.Add(type);
			if (type.BaseType != null && type.BaseType.IsGenericType) types.Add(type.BaseType);
		}
		foreach (Type type in types)
		{
			RuntimeHelpers.RunClassConstructor(type.TypeHandle);
			foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				if (field.IsLiteral || field.IsInitOnly) continue;
				if (initialValues.TryGetValue(field, out object value)) field.SetValue(null, value);
				else initialValues[field] = field.GetValue(null);
			}
		}
	}
}
