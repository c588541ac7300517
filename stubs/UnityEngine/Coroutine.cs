// Stand-in for the Unity engine's Coroutine: an IEnumerator stepped by the loop.
using System.Collections;

namespace UnityEngine
{
	/// <summary>
	/// Yielding another Coroutine resumes on the next frame here, while Unity waits until that one
	/// finishes.
	/// </summary>
	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour owner;
		internal readonly string methodName;
		internal readonly IEnumerator routine;
		internal double resumeAt;
		internal bool atEndOfFrame;

		internal Coroutine(MonoBehaviour owner, string methodName, IEnumerator routine)
		{
			this.owner = owner;
			this.methodName = methodName;
			this.routine = routine;
		}

		internal bool Step()
		{
			atEndOfFrame = false;
			if (!routine.MoveNext()) return false;
			if (routine.Current is WaitForSeconds wait) resumeAt = EngineLoop.time + wait.seconds;
			else if (routine.Current is WaitForEndOfFrame) atEndOfFrame = true;
			else resumeAt = EngineLoop.time + EngineLoop.deltaTime / 2;
			return true;
		}
	}
}
