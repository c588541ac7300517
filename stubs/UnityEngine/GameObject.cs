// Stand-in for the Unity engine's GameObject: a named object holding components, active or not.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// SetActive and AddComponent only awake new scripts here, and OnEnable and OnDisable are never
	/// sent, unlike Unity.
	/// </summary>
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool isAsset;
		bool active = true;
		public string tag = "Untagged";

		public GameObject(string name) : this(name, false)
		{
		}

		internal GameObject(string name, bool asset)
		{
			this.name = name;
			isAsset = asset;
			AddComponent<Transform>();
			if (!asset) EngineLoop.Register(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get
			{
				if (!active || destroyed) return false;
				Transform parent = transform.parent;
				return parent == null || parent.gameObject.activeInHierarchy;
			}
		}

		public void SetActive(bool value)
		{
			if (active == value) return;
			active = value;
			if (value && activeInHierarchy) EngineLoop.Awaken(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			return (T)Attach(new T());
		}

		public Component AddComponent(Type type)
		{
			return Attach((Component)Activator.CreateInstance(type));
		}

		internal Component Attach(Component component)
		{
			component.gameObject = this;
			components.Add(component);
			if (!isAsset && activeInHierarchy && !EngineLoop.loading) EngineLoop.Awaken(component);
			return component;
		}

		internal void RemoveComponent(Component component)
		{
			component.destroyed = true;
			components.Remove(component);
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component c in components)
				if (c is T t) return t;
			return null;
		}

		public void SendMessage(string methodName)
		{
			SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			SendMessage(methodName, null, options);
		}

		public void SendMessage(string methodName, object value)
		{
			SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
		}

		/// <summary>An inactive object gets no message.</summary>
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			if (!activeInHierarchy) return;
			bool received = false;
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour behaviour && !c.destroyed)
					received |= behaviour.Call(methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Console.Error.WriteLine("SendMessage " + methodName + " has no receiver on " + name);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			// A tag that no object carries gives null here, where Unity throws for a tag that is
			// not defined.
			foreach (GameObject go in EngineLoop.objects)
				if (go.tag == tag && go.activeInHierarchy) return go;
			return null;
		}

		internal void DestroyTree()
		{
			foreach (Transform child in transform.children.ToArray())
				child.gameObject.DestroyTree();
			foreach (Component c in components.ToArray())
			{
				if (c is MonoBehaviour behaviour && behaviour.awoken) behaviour.Call("OnDestroy", null);
				c.destroyed = true;
			}
			transform.SetParent(null);
			destroyed = true;
			EngineLoop.objects.Remove(this);
		}

		internal GameObject Copy(Transform parent)
		{
			// Children also get (Clone) added to their names, while Unity adds it only to the root
			// copy.
			GameObject copy = new GameObject(name + "(Clone)", false);
			copy.active = active;
			copy.tag = tag;
			copy.transform.position = transform.position;
			copy.transform.SetParent(parent);
			bool wasLoading = EngineLoop.loading;
			EngineLoop.loading = true;
			foreach (Component c in components)
			{
				if (c is Transform) continue;
				// This is a shallow copy, so fields pointing into the original's hierarchy are not
				// redirected to the copy as Unity's Instantiate does.
				Component clone = (Component)c.Clone();
				if (clone is MonoBehaviour behaviour) behaviour.ResetState();
				copy.Attach(clone);
			}
			foreach (Transform child in transform.children)
				child.gameObject.Copy(copy.transform);
			EngineLoop.loading = wasLoading;
			if (!wasLoading && copy.activeInHierarchy) EngineLoop.Awaken(copy);
			return copy;
		}
	}
}
