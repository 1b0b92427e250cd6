// Stand-in for the Unity engine's values and services (Vector3, Color, Mathf, Time, Random, Debug, Input,
// Application, Resources, audio, Social, textures, scenes): only the members that the game's scripts call.
// What can't act here (quitting, urls, scene loads, sounds) is logged and kept in Engine.log.
using System;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public struct Vector3
	{
		public static readonly Vector3 one = new Vector3(1, 1, 1);

		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Color
	{
		public static readonly Color red = new Color(1, 0, 0, 1);

		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public static class Mathf
	{
		public static float Abs(float f)
		{
			return Math.Abs(f);
		}

		public static float Max(float a, float b)
		{
			return Math.Max(a, b);
		}

		public static float Clamp(float value, float min, float max)
		{
			return Math.Clamp(value, min, max);
		}

		/// <summary>
		/// t is clamped to 0..1.
		/// </summary>
		public static float Lerp(float a, float b, float t)
		{
			return a + (b - a) * Clamp(t, 0, 1);
		}

		public static int RoundToInt(float f)
		{
			return (int)Math.Round(f);
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
	}

	public static class Random
	{
		private static readonly System.Random random = new System.Random();

		/// <summary>
		/// max is excluded.
		/// </summary>
		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
			Engine.log.Add(message.ToString());
		}

		public static void LogWarning(object message)
		{
			Log("Warning: " + message);
		}
	}

	public enum KeyCode
	{
		Escape
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key)
		{
			return Engine.key == key;
		}
	}

	public static class Application
	{
		public static void Quit()
		{
			Debug.Log("Quit");
		}

		public static void OpenURL(string url)
		{
			Debug.Log("OpenURL " + url);
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class RequireComponent : Attribute
	{
		internal readonly Type type;

		public RequireComponent(Type type)
		{
			this.type = type;
		}
	}

	public static class Resources
	{
		/// <summary>
		/// A TextAsset is read from Resources/path.txt beside the program; other assets are those put there.
		/// </summary>
		public static T Load<T>(string path) where T : Object
		{
			var file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");

			if (typeof(T) == typeof(TextAsset) && File.Exists(file))
			{
				return new TextAsset { text = File.ReadAllText(file) } as T;
			}

			Object asset;
			Engine.resources.TryGetValue(path, out asset);
			return asset as T;
		}

		public static T[] LoadAll<T>(string path) where T : Object
		{
			return Engine.resources.Where(r => r.Key.StartsWith(path + "/")).Select(r => r.Value).OfType<T>().ToArray();
		}
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : MonoBehaviour
	{
		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			Debug.Log("PlayOneShot " + clip?.name + " " + volumeScale);
		}
	}

	public class Texture2D : Object
	{
		public byte[] data;

		public Texture2D(int width, int height)
		{
		}

		/// <summary>
		/// Nothing is decoded here: the bytes are kept.
		/// </summary>
		public bool LoadImage(byte[] data)
		{
			this.data = data;
			return true;
		}
	}

	/// <summary>
	/// The sign-in stand-in: this machine's user signs in.
	/// </summary>
	public static class Social
	{
		public static readonly LocalUser localUser = new LocalUser();

		public class LocalUser
		{
			public string userName { get; private set; }

			public void Authenticate(Action<bool> callback)
			{
				this.userName = Environment.UserName;
				callback(true);
			}
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(int sceneBuildIndex)
		{
			Debug.Log("LoadScene " + sceneBuildIndex);
		}
	}
}
