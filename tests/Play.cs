using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Launches the game through the start's own code and plays typed commands on it.</summary>
public static class Play
{
	/// <summary>A player who left a moment ago, past the tutorial, with the given saved values.</summary>
	public static void Returning(params (string key, object value)[] saved)
	{
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetString("Quit_Time", DateTime.Now.ToBinary().ToString());
		PlayerPrefs.SetInt("Tuto", 0);
		Launch(saved);
	}

	/// <summary>The saved leaving time, that many seconds before now.</summary>
	public static (string, object) LeftAgo(double seconds)
	{
		return ("Quit_Time", DateTime.Now.AddSeconds(-seconds).ToBinary().ToString());
	}

	/// <summary>A launch with exactly the given saved values (none: a first launch).</summary>
	public static void Launch(params (string key, object value)[] saved)
	{
		foreach ((string key, object value) in saved)
		{
			if (value is int i) PlayerPrefs.SetInt(key, i);
			else if (value is float f) PlayerPrefs.SetFloat(key, f);
			else PlayerPrefs.SetString(key, (string)value);
		}
		UnityEngine.Random.InitState(1);
		Game.Launch();
	}

	public static void Run(params string[] commands)
	{
		Commands.Run(commands);
	}

	/// <summary>Runs the commands and returns what the game and its stand-ins printed meanwhile.</summary>
	public static string Output(params string[] commands)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try
		{
			Commands.Run(commands);
		}
		finally
		{
			Console.SetOut(console);
		}
		return output.ToString();
	}

	public static GameObject Find(string name)
	{
		return Commands.Find(name);
	}

	public static T Get<T>(string name) where T : class
	{
		return Commands.Find(name).GetComponent<T>();
	}

	public static string Text(string name)
	{
		return Get<UILabel>(name).text;
	}

	public static bool Shown(string name)
	{
		return Find(name).activeInHierarchy;
	}
}
