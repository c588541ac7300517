using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Delivers a player's input and the engine's events as typed commands, one a line:
///   click NAME | press NAME | release NAME | drag NAME
///   enter NAME with COLLIDER | stay NAME with COLLIDER | exit NAME with COLLIDER
///   wait SECONDS | pause | away SECONDS | resume
///   show | is NAME | saved KEY | quit
/// NAME#2 is the second object of that name. An input runs one frame after it, and a scene it
/// loads runs its first frame too.
/// </summary>
public static class Commands
{
	public static void Run(params string[] lines)
	{
		foreach (string line in lines) Run(line);
	}

	/// <summary>Runs one command; returns false on quit.</summary>
	public static bool Run(string line)
	{
		line = line.Trim();
		if (line.Length == 0 || line.StartsWith("#")) return true;
		int space = line.IndexOf(' ');
		string verb = space < 0 ? line : line.Substring(0, space);
		string rest = space < 0 ? "" : line.Substring(space + 1).Trim();
		switch (verb)
		{
			case "click": Send(rest, "OnClick", null); break;
			case "press": Send(rest, "OnPress", true); break;
			case "release": Send(rest, "OnPress", false); break;
			case "drag": Send(rest, "OnDrag", new Vector2(0, 1)); break;
			case "enter":
			case "stay":
			case "exit": Contact(verb, rest); break;
			case "wait": EngineLoop.Advance(float.Parse(rest, CultureInfo.InvariantCulture)); return true;
			case "pause": EngineLoop.Broadcast("OnApplicationPause", true); return true;
			case "away": Game.Away(float.Parse(rest, CultureInfo.InvariantCulture)); return true;
			case "resume": EngineLoop.Broadcast("OnApplicationPause", false); break;
			case "show": ShowLabels(); return true;
			case "is": Console.WriteLine(rest + (Find(rest).activeInHierarchy ? " is shown" : " is hidden")); return true;
			case "saved": Console.WriteLine(rest + " = " + Game.Saved(rest)); return true;
			case "quit": Game.Quit(); return false;
			default: Console.WriteLine("unknown command: " + line); return true;
		}
		GameObject first = EngineLoop.Objects().FirstOrDefault();
		EngineLoop.Frame();
		if ((object)first != null && !first) EngineLoop.Frame();
		return true;
	}

	public static GameObject Find(string name)
	{
		int index = 1;
		int hash = name.LastIndexOf('#');
		if (hash > 0 && int.TryParse(name.Substring(hash + 1), out index)) name = name.Substring(0, hash);
		GameObject found = EngineLoop.Objects().Where(go => go.name == name).Skip(index - 1).FirstOrDefault();
		if (found == null) throw new ArgumentException("no object named " + name + " in " + SceneManager.GetActiveScene().name);
		return found;
	}

	static void Send(string name, string message, object value)
	{
		Find(name).SendMessage(message, value, SendMessageOptions.DontRequireReceiver);
	}

	static void Contact(string verb, string rest)
	{
		string[] parts = rest.Split(new[] { " with " }, StringSplitOptions.None);
		GameObject other = Find(parts[1].Trim());
		string message = "OnTrigger" + char.ToUpper(verb[0]) + verb.Substring(1);
		Collider collider = other.GetComponent<Collider>();
		if (collider != null) Send(parts[0].Trim(), message, collider);
		else Send(parts[0].Trim(), message + "2D", other.GetComponent<Collider2D>());
	}

	static void ShowLabels()
	{
		Console.WriteLine("[" + SceneManager.GetActiveScene().name + "]");
		foreach (GameObject go in EngineLoop.Objects())
		{
			UILabel label = go.GetComponent<UILabel>();
			if (label != null && label.enabled && go.activeInHierarchy && label.text.Length > 0)
				Console.WriteLine("  " + go.name + ": " + label.text);
		}
	}
}
