// Stand-in for the Unity engine's scene objects (Object, GameObject, Component, MonoBehaviour, Transform),
// which can't run here: only the members that the game's scripts call. Engine.cs drives their lifecycle.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Base of all scene objects; a destroyed object compares equal to null, as in the engine.
	/// </summary>
	public class Object
	{
		private static int lastId;

		private readonly int id = ++lastId;

		internal bool destroyed;

		public virtual string name { get; set; }

		public int GetInstanceID()
		{
			return this.id;
		}

		public static bool operator ==(Object a, Object b)
		{
			return Alive(a) ? (object)a == b : !Alive(b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		private static bool Alive(Object o)
		{
			return (object)o != null && !o.destroyed;
		}

		public static GameObject Instantiate(GameObject original)
		{
			return Engine.Instantiate(original);
		}

		public static void Destroy(Object obj)
		{
			Engine.Destroy(obj);
		}

		public static T FindObjectOfType<T>()
		{
			return Engine.Scene().SelectMany(o => o.components.OfType<T>()).FirstOrDefault();
		}
	}

	/// <summary>
	/// A new GameObject stands at the scene root until it is given a parent.
	/// </summary>
	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();

		public Transform transform { get; private set; }

		public bool activeSelf { get; internal set; } = true;

		public GameObject(string name)
		{
			this.name = name;
			this.transform = new Transform { gameObject = this };
			Engine.roots.Add(this.transform);
		}

		/// <summary>
		/// Active here and in all parents, under a root of the scene (so never for a prefab).
		/// </summary>
		internal bool activeInScene
		{
			get
			{
				var parent = this.transform.parent;

				return this.activeSelf && (parent == null ? Engine.roots.Contains(this.transform) : parent.gameObject.activeInScene);
			}
		}

		public void SetActive(bool value)
		{
			this.activeSelf = value;
			Engine.Wake(this);
		}

		public T GetComponent<T>()
		{
			return this.components.OfType<T>().FirstOrDefault();
		}

		/// <summary>
		/// Active objects only, depth first, this one first.
		/// </summary>
		public T[] GetComponentsInChildren<T>()
		{
			return Engine.Tree(this, true).SelectMany(o => o.components.OfType<T>()).ToArray();
		}

		/// <summary>
		/// Adds the components that T requires first.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T();

			foreach (RequireComponent required in typeof(T).GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (!this.components.Any(required.type.IsInstanceOfType))
				{
					Engine.Add(this, (Component)Activator.CreateInstance(required.type), null);
				}
			}

			Engine.Add(this, component, null);
			Engine.Wake(this);
			return component;
		}

		/// <summary>
		/// The first active object in the scene with this name.
		/// </summary>
		public static GameObject Find(string name)
		{
			return Engine.Scene().FirstOrDefault(o => o.name == name);
		}
	}

	public class Component : Object
	{
		internal bool awoken;
		internal bool enabled;
		internal bool started;

		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get
			{
				return this.gameObject.transform;
			}
		}

		public override string name
		{
			get
			{
				return this.gameObject.name;
			}

			set
			{
				this.gameObject.name = value;
			}
		}

		public T GetComponent<T>()
		{
			return this.gameObject.GetComponent<T>();
		}

		public T GetComponentInChildren<T>()
		{
			return this.gameObject.GetComponentsInChildren<T>().FirstOrDefault();
		}

		public T GetComponentInParent<T>()
		{
			for (var trans = this.transform; trans != null; trans = trans.parent)
			{
				var component = trans.GetComponent<T>();

				if (component != null)
				{
					return component;
				}
			}

			return default(T);
		}
	}

	public class MonoBehaviour : Component
	{
	}

	public class Transform : Component
	{
		internal Transform parent;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localScale = Vector3.one;
		public Vector3 localPosition;

		internal List<Transform> siblings
		{
			get
			{
				return this.parent == null ? Engine.roots : this.parent.children;
			}
		}

		/// <summary>
		/// Follows a path of child names such as "A/B", inactive children too.
		/// </summary>
		public Transform Find(string path)
		{
			var found = this;

			foreach (var name in path.Split('/'))
			{
				found = found?.children.FirstOrDefault(child => child.name == name);
			}

			return found;
		}

		public void SetParent(Transform parent, bool worldPositionStays)
		{
			this.siblings.Remove(this);
			this.parent = parent;
			this.siblings.Add(this);

			Engine.Wake(this.gameObject);
		}

		public void SetAsLastSibling()
		{
			var siblings = this.siblings;

			siblings.Remove(this);
			siblings.Add(this);
		}
	}
}
