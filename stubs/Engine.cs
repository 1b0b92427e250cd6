// Stand-in for the Unity engine's host: the scene, the lifecycle calls, frames, Resources and Instantiate, plus
// the few host calls that a run makes (Frame, Press, Type, Child, Put, Prefab, Clear). Unity can't run here.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;
using UnityEngine.UI;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>
		/// Everything logged through Debug, and what the stand-in was asked and can't do here.
		/// </summary>
		public static readonly List<string> log = new List<string>();

		internal static readonly List<Transform> roots = new List<Transform>();
		internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
		internal static KeyCode? key;

		private static KeyCode? nextKey;

		/// <summary>
		/// Host: one frame of deltaTime seconds; Start once before the first Update, then Update of every
		/// active component.
		/// </summary>
		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			key = nextKey;
			nextKey = null;

			var components = Scene().SelectMany(o => o.components).ToArray();

			foreach (var component in components.Where(c => !c.started && Live(c)))
			{
				component.started = true;
				Call(component, "Start");
			}

			foreach (var component in components.Where(Live))
			{
				Call(component, "Update");
			}

			key = null;
		}

		/// <summary>
		/// Host: the key counts as pressed in the next frame.
		/// </summary>
		public static void Press(KeyCode pressed)
		{
			nextKey = pressed;
		}

		/// <summary>
		/// Host: types chars into the cleared field, each through onValidateInput, then ends the edit.
		/// </summary>
		public static void Type(InputField field, string chars)
		{
			field.text = string.Empty;

			foreach (var c in chars)
			{
				field.text += field.onValidateInput == null ? c : field.onValidateInput(field.text, field.text.Length, c);
			}

			field.onEndEdit.Invoke(field.text);
		}

		/// <summary>
		/// Host: the object at a path of names under parent, making the missing ones.
		/// </summary>
		public static GameObject Child(Transform parent, string path)
		{
			foreach (var name in path.Split('/'))
			{
				var child = parent.Find(name);

				if (child == null)
				{
					child = new GameObject(name).transform;
					child.SetParent(parent, false);
				}

				parent = child;
			}

			return parent.gameObject;
		}

		/// <summary>
		/// Host: puts an asset into Resources under path; a GameObject leaves the scene and is a prefab from
		/// then on, so its tree gets no lifecycle calls.
		/// </summary>
		public static void Put(string path, Object asset)
		{
			var prefab = asset as GameObject;

			if ((object)prefab != null)
			{
				roots.Remove(prefab.transform);
			}

			resources[path] = asset;
		}

		/// <summary>
		/// Host: a prefab under path in Resources, named as its last part, with a T on its root and a Text at
		/// each of the paths.
		/// </summary>
		public static GameObject Prefab<T>(string path, params string[] texts) where T : Component, new()
		{
			var prefab = new GameObject(path.Substring(path.LastIndexOf('/') + 1));

			Put(path, prefab);
			prefab.AddComponent<T>();

			foreach (var text in texts)
			{
				Child(prefab.transform, text).AddComponent<Text>();
			}

			return prefab;
		}

		/// <summary>
		/// Host: destroys the scene and empties Resources and the log.
		/// </summary>
		public static void Clear()
		{
			foreach (var root in roots.ToArray())
			{
				Destroy(root.gameObject);
			}

			resources.Clear();
			log.Clear();
		}

		/// <summary>
		/// Active objects of the scene, depth first.
		/// </summary>
		internal static IEnumerable<GameObject> Scene()
		{
			return roots.ToArray().SelectMany(root => Tree(root.gameObject, true));
		}

		internal static IEnumerable<GameObject> Tree(GameObject top, bool activeOnly)
		{
			if (activeOnly && !top.activeSelf)
			{
				return Enumerable.Empty<GameObject>();
			}

			return new[] { top }.Concat(top.transform.children.ToArray().SelectMany(child => Tree(child.gameObject, activeOnly)));
		}

		/// <summary>
		/// Awake when a component first becomes active in the scene, OnEnable each time it does.
		/// </summary>
		internal static void Wake(GameObject top)
		{
			foreach (var component in Tree(top, false).ToArray().SelectMany(o => o.components.ToArray()))
			{
				if (!component.gameObject.activeInScene)
				{
					component.enabled = false;
					continue;
				}

				if (!component.awoken)
				{
					component.awoken = true;
					Call(component, "Awake");
				}

				if (!component.enabled && Live(component))
				{
					component.enabled = true;
					Call(component, "OnEnable");
				}
			}
		}

		internal static GameObject Instantiate(GameObject original)
		{
			var copy = Copy(original, null);

			copy.name = original.name + "(Clone)";
			Wake(copy);
			return copy;
		}

		private static GameObject Copy(GameObject original, Transform parent)
		{
			var copy = new GameObject(original.name) { activeSelf = original.activeSelf };

			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localScale = original.transform.localScale;

			if (parent != null)
			{
				copy.transform.SetParent(parent, false);
			}

			foreach (var component in original.components)
			{
				Add(copy, (Component)Activator.CreateInstance(component.GetType()), component);
			}

			foreach (var child in original.transform.children)
			{
				Copy(child.gameObject, copy.transform);
			}

			return copy;
		}

		/// <summary>
		/// Attaches a component with the serialized fields of original (its own when null): the public ones and
		/// the stand-in's state; each event is a copy, and a missing one is made, as the engine does.
		/// </summary>
		internal static void Add(GameObject target, Component component, Component original)
		{
			component.gameObject = target;

			for (var type = component.GetType(); type != typeof(Component); type = type.BaseType)
			{
				foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (field.IsPublic || type.Assembly == typeof(Engine).Assembly)
					{
						var value = field.GetValue(original ?? component);

						if (typeof(UnityEventBase).IsAssignableFrom(field.FieldType))
						{
							value = value == null ? Activator.CreateInstance(field.FieldType) : ((UnityEventBase)value).Copy();
						}

						field.SetValue(component, value);
					}
				}
			}

			target.components.Add(component);
		}

		internal static void Destroy(Object obj)
		{
			var component = obj as Component;

			if ((object)component != null)
			{
				component.destroyed = true;
				component.gameObject.components.Remove(component);
				return;
			}

			var top = (GameObject)obj;

			top.transform.siblings.Remove(top.transform);

			foreach (var o in Tree(top, false))
			{
				o.destroyed = o.transform.destroyed = true;
				o.components.ForEach(c => c.destroyed = true);
			}
		}

		/// <summary>
		/// Calls the method of that name, private ones and those of base types too, with the arguments when it
		/// takes them, else with none, as SendMessage does.
		/// </summary>
		internal static void Call(object target, string name, params object[] args)
		{
			for (var type = target.GetType(); type != null; type = type.BaseType)
			{
				var flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
				var method = type.GetMethods(flags).FirstOrDefault(m => m.Name == name && (m.GetParameters().Length == 0 || m.GetParameters().Length == args.Length));

				if (method != null)
				{
					method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : args, null);
					return;
				}
			}
		}

		private static bool Live(Component component)
		{
			return !component.destroyed && component.gameObject.activeInScene;
		}
	}
}
