// Stand-in for the Unity engine's UnityEngine.Object (the engine is not available here).
namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		internal bool destroyed;

		public static implicit operator bool(Object obj)
		{
			return !IsNull(obj);
		}

		static bool IsNull(Object obj)
		{
			return (object)obj == null || obj.destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		/// <summary>
		/// Destroy takes effect at once here, while Unity delays it until after the current Update
		/// loop.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (IsNull(obj)) return;
			if (obj is Component component && !(obj is Transform))
				component.gameObject.RemoveComponent(component);
			else if (obj is GameObject go)
				go.DestroyTree();
			else if (obj is Transform transform)
				transform.gameObject.DestroyTree();
			else
				obj.destroyed = true;
		}

		internal Object Clone()
		{
			return (Object)MemberwiseClone();
		}

		public override string ToString()
		{
			return name;
		}
	}
}
