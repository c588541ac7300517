using System;
using UnityEngine;

/// <summary>
/// The start: plays the engine's part. Options: --screen WIDTHxHEIGHT, --language NAME,
/// --notification ID (the local notification the game is opened from). Then it reads commands
/// (see Commands) from standard input, one a line, and saves the settings at the end.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		int notification = -1;
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			if (args[i] == "--screen")
			{
				string[] size = args[i + 1].Split('x');
				Screen.width = int.Parse(size[0]);
				Screen.height = int.Parse(size[1]);
			}
			else if (args[i] == "--language") Application.systemLanguage = Enum.Parse<SystemLanguage>(args[i + 1]);
			else if (args[i] == "--notification") notification = int.Parse(args[i + 1]);
		}
		PlayerPrefs.Load();
		Game.Launch(notification);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			try
			{
				if (!Commands.Run(line)) return;
			}
			catch (Exception e)
			{
				Console.WriteLine(e.Message);
			}
		}
		Game.Quit();
	}
}
