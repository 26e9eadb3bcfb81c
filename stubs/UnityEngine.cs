// Stand-in for the Unity engine: only the members that the scripts in src/ call, and what the
// player in example/ needs to feed it. It is not Unity and renders nothing.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public struct Vector3
	{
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

	public class Transform
	{
		public Vector3 localPosition;
		public Vector3 localEulerAngles;
	}

	public class GameObject
	{
		public string name;
		public Transform transform = new Transform();
		public bool activeSelf = true;
		private readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}
	}

	public class Component
	{
		public GameObject gameObject;
	}

	public class MonoBehaviour : Component
	{
	}

	public class GUIText : Component
	{
		public string text;
	}

	// A collider is a unit square around its object's position, facing the camera.
	public class Collider : Component
	{
		public Collider()
		{
			Physics.colliders.Add(this);
		}
	}

	public enum KeyCode
	{
		S
	}

	// The player sets this state for each frame.
	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool mouseHeld;
		public static bool mouseReleased;
		public static KeyCode? keyReleased;

		public static bool GetMouseButton(int button)
		{
			return button == 0 && mouseHeld;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && mouseReleased;
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return key == keyReleased;
		}
	}

	public struct Ray
	{
		public Vector3 origin;
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	// Screen points and the scene share their x and y, and the camera looks along z.
	public class Camera
	{
		public static Camera main = new Camera();

		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray { origin = new Vector3(position.x, position.y, 0) };
		}
	}

	public static class Physics
	{
		// The colliders of the loaded scene; loading another scene clears them.
		public static List<Collider> colliders = new List<Collider>();

		// Hits the nearest active object whose collider lies under the ray.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			foreach (var collider in colliders)
			{
				var position = collider.gameObject.transform.localPosition;
				if (collider.gameObject.activeSelf && Math.Abs(position.x - ray.origin.x) <= 0.5f && Math.Abs(position.y - ray.origin.y) <= 0.5f
					&& (hitInfo.collider == null || position.z < hitInfo.collider.gameObject.transform.localPosition.z))
				{
					hitInfo.collider = collider;
				}
			}
			return hitInfo.collider != null;
		}
	}

	// Kept in PlayerPrefs.txt in the working directory, one key=value a line.
	public static class PlayerPrefs
	{
		private const string file = "PlayerPrefs.txt";

		private static Dictionary<string, int> Load()
		{
			var prefs = new Dictionary<string, int>();
			if (File.Exists(file))
			{
				foreach (var line in File.ReadAllLines(file))
				{
					var parts = line.Split('=');
					prefs[parts[0]] = int.Parse(parts[1]);
				}
			}
			return prefs;
		}

		public static int GetInt(string key, int defaultValue)
		{
			return Load().TryGetValue(key, out var value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			var prefs = Load();
			prefs[key] = value;
			File.WriteAllLines(file, prefs.Select(pref => pref.Key + "=" + pref.Value));
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Application
	{
		// The level last asked for, or null.
		public static string loadedLevelName;

		public static void LoadLevel(string name)
		{
			loadedLevelName = name;
		}
	}
}
