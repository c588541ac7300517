// Stand-in for the Unity engine's Animator: no animation controller runs, so it keeps the
// parameters and triggers it is given; the current state of a layer is the one last played.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		public readonly HashSet<string> triggers = new HashSet<string>();
		readonly Dictionary<int, string> states = new Dictionary<int, string>();

		public void SetFloat(string name, float value)
		{
			floats[name] = value;
		}

		public float GetFloat(string name)
		{
			return floats.TryGetValue(name, out float value) ? value : 0;
		}

		public void SetTrigger(string name)
		{
			triggers.Add(name);
		}

		public void ResetTrigger(string name)
		{
			triggers.Remove(name);
		}

		public void Play(string stateName, int layer)
		{
			states[layer] = stateName;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer)
		{
			return new AnimatorStateInfo(states.TryGetValue(layer, out string state) ? state : "");
		}
	}
}
