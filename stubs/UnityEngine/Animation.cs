// Stand-in for the Unity engine's legacy Animation: it plays a named clip for the clip's length.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// An unknown clip name gets a new zero-length state here, while Unity gives null and its Play
	/// fails.
	/// </summary>
	public class Animation : Behaviour
	{
		public string clip = "";
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public string playing;
		double endTime;

		public AnimationState this[string name]
		{
			get
			{
				if (!states.TryGetValue(name, out AnimationState state))
					states[name] = state = new AnimationState { name = name };
				return state;
			}
		}

		public bool isPlaying { get { return playing != null && EngineLoop.time < endTime; } }

		public bool Play()
		{
			return Play(clip);
		}

		public bool Play(string animation)
		{
			if (!gameObject.activeInHierarchy) return false;
			playing = animation;
			endTime = EngineLoop.time + this[animation].length;
			return true;
		}

		public void Stop()
		{
			playing = null;
		}
	}
}
