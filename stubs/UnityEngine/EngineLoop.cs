// Stand-in for the Unity engine's own loop: it awakes and starts scripts, runs each frame's
// Update, due Invoke calls and coroutine steps, loads scenes and delivers application messages.
// The start (example/) and the tests call it; the game's scripts never do.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class EngineLoop
	{
		internal sealed class Invocation
		{
			public MonoBehaviour target;
			public string method;
			public double due;
			public float repeat;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Invocation> invocations = new List<Invocation>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static bool loading;
		internal static double time;
		internal static int frameCount;
		static string sceneToLoad;

		/// <summary>Builds the named scene's objects; set by the start, as the engine reads a scene file.</summary>
		public static Action<string> sceneBuilder;
		/// <summary>The scenes in build order, for SceneManager.LoadScene(index).</summary>
		public static string[] buildScenes = new string[0];
		public static Scene activeScene;

		internal static float deltaTime
		{
			get { return 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 40); }
		}

		/// <summary>A new launch: no objects, no scheduled calls, the clock at zero.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) go.destroyed = true;
			objects.Clear();
			behaviours.Clear();
			invocations.Clear();
			coroutines.Clear();
			sceneToLoad = null;
			loading = false;
			time = 0;
			frameCount = 0;
			activeScene = new Scene();
			Application.targetFrameRate = -1;
		}

		internal static void Register(GameObject go)
		{
			objects.Add(go);
		}

		/// <summary>Builds the scene through sceneBuilder, then awakes what it holds.</summary>
		public static void LoadScene(string name)
		{
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null && !go.destroyed) go.DestroyTree();
			objects.Clear();
			behaviours.Clear();
			invocations.Clear();
			coroutines.Clear();
			activeScene = new Scene(name, Array.IndexOf(buildScenes, name));
			loading = true;
			try
			{
				sceneBuilder(name);
			}
			finally
			{
				loading = false;
			}
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null && go.activeInHierarchy) Awaken(go);
		}

		internal static void RequestScene(string name)
		{
			sceneToLoad = name;
		}

		internal static void Awaken(GameObject go)
		{
			foreach (Component c in go.components.ToArray()) Awaken(c);
			foreach (Transform child in go.transform.children.ToArray())
				if (child.gameObject.activeSelf) Awaken(child.gameObject);
		}

		internal static void Awaken(Component component)
		{
			if (!(component is MonoBehaviour behaviour) || behaviour.awoken || behaviour.destroyed) return;
			behaviour.awoken = true;
			behaviours.Add(behaviour);
			behaviour.Call("Awake", null);
		}

		internal static void Schedule(MonoBehaviour target, string method, float delay, float repeat)
		{
			invocations.Add(new Invocation { target = target, method = method, due = time + delay, repeat = repeat });
		}

		internal static Coroutine Start(Coroutine coroutine)
		{
			if (coroutine.Step()) coroutines.Add(coroutine);
			return coroutine;
		}

		static bool Runs(MonoBehaviour b)
		{
			return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;
		}

		/// <summary>One frame: Start for new scripts, Update, due Invoke calls, coroutines, then a pending scene load.</summary>
		public static void Frame()
		{
			time += deltaTime;
			frameCount++;
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (!b.started && Runs(b))
				{
					b.started = true;
					b.Call("Start", null);
				}
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (b.started && Runs(b)) b.Call("Update", null);
			RunInvocations();
			foreach (Coroutine c in coroutines.ToArray())
				if (!c.atEndOfFrame && c.resumeAt <= time) Resume(c);
			foreach (Coroutine c in coroutines.ToArray())
				if (c.atEndOfFrame) Resume(c);
			behaviours.RemoveAll(b => b.destroyed);
			if (sceneToLoad != null)
			{
				string name = sceneToLoad;
				sceneToLoad = null;
				LoadScene(name);
			}
		}

		static void RunInvocations()
		{
			while (true)
			{
				Invocation next = null;
				foreach (Invocation i in invocations)
					if (i.due <= time && (next == null || i.due < next.due)) next = i;
				if (next == null) return;
				if (next.repeat > 0) next.due += next.repeat;
				else invocations.Remove(next);
				if (next.target.destroyed) invocations.Remove(next);
				else next.target.Call(next.method, null);
			}
		}

		static void Resume(Coroutine c)
		{
			if (!coroutines.Contains(c)) return;
			if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy || !c.Step()) coroutines.Remove(c);
		}

		/// <summary>Runs frames until the given number of seconds has passed.</summary>
		public static void Advance(float seconds)
		{
			int frames = Math.Max(1, (int)Math.Round(seconds / deltaTime));
			for (int i = 0; i < frames; i++) Frame();
		}

		/// <summary>Sends a message to every script of every active object, as the engine does with OnApplicationPause.</summary>
		public static void Broadcast(string methodName, object value)
		{
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (!b.destroyed && b.gameObject.activeInHierarchy) b.Call(methodName, value);
		}

		public static IEnumerable<GameObject> Objects()
		{
			return objects.ToArray();
		}
	}
}
