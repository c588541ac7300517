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
/// loads runs its first frame too. As on the device, a touch reaches only what is shown, with its
/// collider on and nothing shown over it, and a contact only two shown objects with colliders on;
/// a refused input prints why.
/// </summary>
public static class Commands
{
	static readonly List<KeyValuePair<GameObject, GameObject[]>> covers = new List<KeyValuePair<GameObject, GameObject[]>>();

	/// <summary>While cover is shown, it takes the touches meant for the covered objects (none given: for all).</summary>
	public static void Cover(GameObject cover, params GameObject[] covered)
	{
		covers.RemoveAll(c => !c.Key);
		covers.Add(new KeyValuePair<GameObject, GameObject[]>(cover, covered));
	}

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
			case "click": Touch(rest, "OnClick", null); break;
			case "press": Touch(rest, "OnPress", true); break;
			case "release": Touch(rest, "OnPress", false); break;
			case "drag": Touch(rest, "OnDrag", new Vector2(0, 1)); break;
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

	static void Touch(string name, string message, object value)
	{
		GameObject target = Find(name);
		if (!Reachable(target)) return;
		foreach (KeyValuePair<GameObject, GameObject[]> cover in covers)
			if (cover.Key && cover.Key.activeInHierarchy && (cover.Value.Length == 0 || Array.IndexOf(cover.Value, target) >= 0))
			{
				Console.WriteLine(name + " is covered by " + cover.Key.name);
				return;
			}
		target.SendMessage(message, value, SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>Whether the object is shown and its collider, if it has one, is on; prints why not.</summary>
	static bool Reachable(GameObject go)
	{
		Behaviour collider = (Behaviour)go.GetComponent<Collider>() ?? go.GetComponent<Collider2D>();
		if (!go.activeInHierarchy) Console.WriteLine(go.name + " is hidden");
		else if (collider != null && !collider.enabled) Console.WriteLine(go.name + " has its collider off");
		else return true;
		return false;
	}

	static void Contact(string verb, string rest)
	{
		string[] parts = rest.Split(new[] { " with " }, StringSplitOptions.None);
		GameObject target = Find(parts[0].Trim());
		GameObject other = Find(parts[1].Trim());
		if (!Reachable(target) || !Reachable(other)) return;
		string message = "OnTrigger" + char.ToUpper(verb[0]) + verb.Substring(1);
		Collider collider = other.GetComponent<Collider>();
		if (collider != null) target.SendMessage(message, collider, SendMessageOptions.DontRequireReceiver);
		else target.SendMessage(message + "2D", other.GetComponent<Collider2D>(), SendMessageOptions.DontRequireReceiver);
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
