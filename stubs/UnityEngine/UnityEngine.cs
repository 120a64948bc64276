// A plain stand-in for Unity's engine API, not Unity: only the members that the game's scripts
// and the start (example/) call, each doing the plain part of its work so that the scripts run
// outside Unity. The scene is what the start builds in code; the UI camera looks along +z and
// one world unit is one screen pixel. PlayerPrefs are kept in memory.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector3
	{
		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float x, y, z;
	}

	public struct Color
	{
		public Color (float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public float r, g, b, a;
	}

	public class GameObject
	{
		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}

		//Find sees active objects only
		public static GameObject Find (string name)
		{
			return scene.Find(gameObject => gameObject.activeInHierarchy && gameObject.name == name);
		}

		//Unity calls Awake, then OnEnable, on a script added to an active object
		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			if (activeSelf)
			{
				Enable(component);
			}
			return component;
		}

		public T GetComponent<T> () where T : Component
		{
			foreach (Component component in components)
			{
				if (component is T found)
				{
					return found;
				}
			}
			return null;
		}

		/// <summary>
		/// Deactivating calls no OnDisable, and activating wakes only this object's own scripts,
		/// not its children's; Unity does both.
		/// </summary>
		public void SetActive (bool value)
		{
			if (value != activeSelf)
			{
				activeSelf = value;
				if (activeSelf)
				{
					foreach (Component component in components.ToArray())
					{
						Enable(component);
					}
				}
			}
		}

		//calls the named method on every script of the object, as Unity does for Start and Update; not on inactive objects
		public void SendMessage (string methodName)
		{
			if (activeInHierarchy)
			{
				foreach (Component component in components.ToArray())
				{
					Call(component, methodName);
				}
			}
		}

		void Enable (Component component)
		{
			if (!component.awake)
			{
				component.awake = true;
				Call(component, "Awake");
			}
			Call(component, "OnEnable");
		}

		static void Call (Component component, string methodName)
		{
			MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
			{
				method.Invoke(component, null);
			}
		}

		//active, and so are its parents
		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public string name;
		public Transform transform;
		public bool activeSelf = true;
		List<Component> components = new List<Component>();
		internal static List<GameObject> scene = new List<GameObject>();
	}

	public static class SceneManager
	{
		//Unity loads the scene file here; the stand-in only empties the scene, and the start builds it in code
		public static void LoadScene (string sceneName)
		{
			GameObject.scene.Clear();
		}
	}

	public class Component
	{
		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		public string name
		{
			get { return gameObject.name; }
		}

		public GameObject gameObject;
		internal bool awake;
	}

	public class MonoBehaviour : Component
	{
	}

	public class Transform : Component
	{
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
		public Transform parent;
	}

	public class Renderer : Component
	{
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = new Color(1f, 1f, 1f, 1f);
	}

	//blank art
	public class Sprite
	{
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class Animator : Component
	{
		public void SetBool (string name, bool value)
		{
			parameters[name] = value;
		}

		public bool GetBool (string name)
		{
			return parameters.TryGetValue(name, out bool value) && value;
		}

		Dictionary<string, bool> parameters = new Dictionary<string, bool>();
	}

	//a speaker's stand-in: playing prints a line
	public class AudioSource : Component
	{
		public void Play ()
		{
			Console.WriteLine("[sound] " + name);
		}
	}

	public class Collider : Component
	{
	}

	public class BoxCollider : Collider
	{
		public Vector3 center, size;
	}

	public struct Ray
	{
		public Vector3 origin;
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public class Camera : Component
	{
		/// <summary>
		/// The camera and its settings are ignored: the ray starts at the pixel at z 0, unlike
		/// Unity, which projects through the camera.
		/// </summary>
		public Ray ScreenPointToRay (Vector3 position)
		{
			Ray ray = new Ray();
			ray.origin = new Vector3(position.x, position.y, 0f);
			return ray;
		}
	}

	public static class Physics
	{
		//hits the nearest box collider of an active object that the ray (along +z) passes through
		public static bool Raycast (Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			float nearest = maxDistance;
			foreach (GameObject gameObject in GameObject.scene)
			{
				BoxCollider box = gameObject.GetComponent<BoxCollider>();
				if (box != null && gameObject.activeInHierarchy
					&& Math.Abs(ray.origin.x - box.center.x) <= box.size.x / 2
					&& Math.Abs(ray.origin.y - box.center.y) <= box.size.y / 2)
				{
					float distance = box.center.z - box.size.z / 2 - ray.origin.z;
					if (distance >= 0 && distance <= nearest)
					{
						nearest = distance;
						hitInfo.collider = box;
					}
				}
			}
			return hitInfo.collider != null;
		}
	}

	public enum KeyCode
	{
		None,
		Mouse0,
		Escape,
		P,
		Q
	}

	public static class Input
	{
		/// <summary>
		/// One key down and one up per frame, unlike Unity, which tracks every key.
		/// </summary>
		public static bool GetKeyDown (KeyCode key)
		{
			return key == keyDown;
		}

		public static bool GetKeyUp (KeyCode key)
		{
			return key == keyUp;
		}

		//set by the start for each frame
		public static KeyCode keyDown, keyUp;
		public static Vector3 mousePosition;
	}

	public static class Time
	{
		//set by the start for each frame
		public static float deltaTime;
	}

	public static class PlayerPrefs
	{
		public static int GetInt (string key, int defaultValue)
		{
			return prefs.TryGetValue(key, out int value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value)
		{
			prefs[key] = value;
		}

		public static void DeleteAll ()
		{
			prefs.Clear();
		}

		static Dictionary<string, int> prefs = new Dictionary<string, int>();
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine(message);
		}
	}
}
