// Stand-in for the Unity engine's MonoBehaviour: a script whose methods the engine finds by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		internal void ResetState()
		{
			awoken = false;
			started = false;
		}

		internal static MethodInfo Find(Type type, string methodName, int argumentCount)
		{
			string key = type.FullName + "." + methodName + "/" + argumentCount;
			if (methods.TryGetValue(key, out MethodInfo found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == methodName && m.GetParameters().Length == argumentCount) { found = m; break; }
			methods[key] = found;
			return found;
		}

		internal bool Call(string methodName, object value)
		{
			MethodInfo method = null;
			if (value != null) method = Find(GetType(), methodName, 1);
			if (method == null) method = Find(GetType(), methodName, 0);
			if (method == null && value == null) method = Find(GetType(), methodName, 1);
			if (method == null) return false;
			object[] arguments = method.GetParameters().Length == 0 ? null : new[] { value };
			try
			{
				object result = method.Invoke(this, arguments);
				if (result is IEnumerator routine) StartCoroutine(routine);
			}
			catch (TargetInvocationException e)
			{
				// An exception from a script's method is rethrown here and stops the frame, while
				// Unity logs it and carries on with the other scripts.
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
			return true;
		}

		public void Invoke(string methodName, float time)
		{
			EngineLoop.Schedule(this, methodName, time, -1);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			EngineLoop.Schedule(this, methodName, time, repeatRate);
		}

		public void CancelInvoke()
		{
			EngineLoop.invocations.RemoveAll(i => i.target == this);
		}

		public void CancelInvoke(string methodName)
		{
			EngineLoop.invocations.RemoveAll(i => i.target == this && i.method == methodName);
		}

		public bool IsInvoking(string methodName)
		{
			return EngineLoop.invocations.Exists(i => i.target == this && i.method == methodName);
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			// This starts even on an inactive object and runs the first step at once, while Unity
			// refuses with an error.
			return EngineLoop.Start(new Coroutine(this, null, routine));
		}

		public Coroutine StartCoroutine(string methodName)
		{
			MethodInfo method = Find(GetType(), methodName, 0);
			return EngineLoop.Start(new Coroutine(this, methodName, (IEnumerator)method.Invoke(this, null)));
		}

		public void StopCoroutine(string methodName)
		{
			EngineLoop.coroutines.RemoveAll(c => c.owner == this && c.methodName == methodName);
		}
	}
}
