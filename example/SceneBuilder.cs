using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// What a scene file holds, written as code: named objects, their components and the values and
/// references the inspector would give them.
/// </summary>
public abstract class SceneBuilder
{
	public abstract void Build();

	protected static GameObject Obj(string name, bool active = true, GameObject parent = null)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent.transform);
		go.SetActive(active);
		return go;
	}

	protected static T Add<T>(string name, bool active = true, GameObject parent = null) where T : Component, new()
	{
		return Obj(name, active, parent).AddComponent<T>();
	}

	protected static UILabel Label(string name, string text = "", GameObject parent = null)
	{
		UILabel label = Add<UILabel>(name, true, parent);
		label.text = text;
		return label;
	}

	protected static UIButton Button(string name, params Action[] handlers)
	{
		UIButton button = Add<UIButton>(name);
		button.onClick.AddRange(handlers);
		return button;
	}

	protected static Animation Anim(string name, bool active = false, GameObject parent = null)
	{
		return Add<Animation>(name, active, parent);
	}

	protected static AudioClip Clip(string name)
	{
		return new AudioClip { name = name };
	}

	protected static AudioClip[] Clips(params string[] names)
	{
		return Array.ConvertAll(names, Clip);
	}

	/// <summary>A click handler that calls a method by name, as the kit's event delegates do.</summary>
	protected static Action Call(Component target, string method)
	{
		return () => target.SendMessage(method, SendMessageOptions.DontRequireReceiver);
	}

	protected static Action Show(GameObject go, bool state)
	{
		return () => NGUITools.SetActive(go, state);
	}

	/// <summary>Sets an inspector field by name, as the scene file does; fields the class lacks are left out.</summary>
	protected static void Set(Component target, string field, object value)
	{
		FieldInfo info = target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		if (info != null) info.SetValue(target, value);
	}
}
