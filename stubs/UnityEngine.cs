// Stand-in for the Unity engine (namespace UnityEngine): not Unity, and no renderer. It holds one
// scene of GameObjects, runs their behaviours frame by frame as the host (example/) drives it through
// Engine.PlayFrame, and prints on standard output what a player would see or hear that no text shows.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		// A copy of the GameObject with copies of its components, at that position.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject)original;
			// Only a GameObject can be copied in this stub and the rotation is ignored, whereas
			// Unity clones any object and applies the rotation.
			GameObject copy = new GameObject(source.name + "(Clone)") { tag = source.tag, active = source.active };
			copy.transform.position = position;
			foreach (Component component in source._components)
				copy.Attach((Component)component.MemberwiseClone());
			return copy;
		}
	}

	public class GameObject : Object
	{
		public static readonly List<GameObject> scene = new List<GameObject>();
		public string tag = "Untagged";
		/// <summary>
		/// A plain flag in this stub: switching it calls no OnEnable or OnDisable, unlike Unity,
		/// where switching an object on or off calls them.
		/// </summary>
		public bool active = true;
		public Transform transform = new Transform();
		internal readonly List<Component> _components = new List<Component>();

		public GameObject(string name) { this.name = name; scene.Add(this); }

		// The stand-in has no child objects.
		public void SetActiveRecursively(bool state) { active = state; }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type) { return Attach((Component)Activator.CreateInstance(type)); }

		internal Component Attach(Component component)
		{
			component.gameObject = this;
			if (component is MonoBehaviour behaviour) behaviour._woken = false;
			_components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component { return _components.OfType<T>().FirstOrDefault(); }

		/// <summary>
		/// A method that no component has is skipped silently here, whereas Unity by default logs
		/// an error.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component component in _components.ToArray())
			{
				MethodInfo method = component.GetType().GetMethod(methodName, Engine.Methods);
				method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public void SendMessage(string methodName, object value = null) { gameObject.SendMessage(methodName, value); }
	}

	public class MonoBehaviour : Component
	{
		internal bool _woken;

		// Runs the coroutine to its first yield at once; Engine.PlayFrame resumes it.
		public void StartCoroutine(string methodName)
		{
			Engine.Resume(this, (IEnumerator)GetType().GetMethod(methodName, Engine.Methods).Invoke(this, null));
		}
	}

	public class Transform { public Vector3 position; }

	// The frame loop of the stand-in, which the host calls.
	public static class Engine
	{
		internal const BindingFlags Methods = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		static readonly List<(MonoBehaviour owner, IEnumerator routine, float at)> _waiting = new List<(MonoBehaviour, IEnumerator, float)>();
		static float _time;

		internal static void Resume(MonoBehaviour owner, IEnumerator routine)
		{
			// A null yield, or any yield but WaitForSeconds, waits no time here, so a coroutine
			// started in Update resumes in that same frame; Unity waits a frame, or for the
			// yielded coroutine.
			if (routine.MoveNext())
				_waiting.Add((owner, routine, _time + ((routine.Current as WaitForSeconds)?._seconds ?? 0)));
		}

		internal static void Clear() { _waiting.Clear(); }

		internal static IEnumerable<MonoBehaviour> Behaviours(bool activeOnly = true)
		{
			return GameObject.scene.ToArray().Where(o => o.active || !activeOnly).SelectMany(o => o._components.OfType<MonoBehaviour>().ToArray());
		}

		internal static void Call(MonoBehaviour behaviour, string methodName)
		{
			if (GameObject.scene.Contains(behaviour.gameObject))
				behaviour.GetType().GetMethod(methodName, Methods, Type.EmptyTypes)?.Invoke(behaviour, null);
		}

		public static void PlayFrame(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			_time += Time.deltaTime;
			// As on a phone, the first touch moves the mouse.
			if (Input.touchCount > 0)
				Input.mousePosition = new Vector3(Input.touches[0].position.x, Input.touches[0].position.y, 0);
			// Awake, OnEnable and Start of a behaviour that is added or cloned wait for the next
			// frame here; Unity runs Awake and OnEnable as soon as it is added.
			MonoBehaviour[] waking = Behaviours().Where(b => !b._woken).ToArray();
			foreach (MonoBehaviour behaviour in waking)
			{
				behaviour._woken = true;
				Call(behaviour, "Awake");
				Call(behaviour, "OnEnable");
			}
			foreach (MonoBehaviour behaviour in waking)
				Call(behaviour, "Start");
			foreach (MonoBehaviour behaviour in Behaviours())
				Call(behaviour, "Update");
			// OnGUI runs once a frame here, before coroutines resume; Unity may call it several
			// times a frame, after them.
			foreach (MonoBehaviour behaviour in Behaviours())
				Call(behaviour, "OnGUI");
			foreach (var waiting in _waiting.Where(w => w.at <= _time + 0.0001f).ToArray())
			{
				_waiting.Remove(waiting);
				if (GameObject.scene.Contains(waiting.owner.gameObject))
					Resume(waiting.owner, waiting.routine);
			}
			Input.EndFrame();
		}
	}

	public class WaitForSeconds
	{
		internal float _seconds;
		public WaitForSeconds(float seconds) { _seconds = seconds; }
	}

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public static class Mathf
	{
		public static float Max(float a, float b) { return Math.Max(a, b); }
		public static float Clamp(float value, float min, float max) { return Math.Clamp(value, min, max); }
	}

	public static class Random
	{
		static readonly System.Random _random = new System.Random();
		public static int Range(int min, int max) { return _random.Next(min, max); }
	}

	public static class Screen
	{
		public static int width = 800;
		public static int height = 480;
	}

	public struct Quaternion { public static Quaternion identity; }

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public float magnitude { get { return MathF.Sqrt(x * x + y * y); } }
		public static Vector2 operator *(Vector2 v, float d) { return new Vector2(v.x * d, v.y * d); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	// Every ray runs along +z from its origin.
	public struct Ray { public Vector3 origin; }

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
	}

	// A sphere of radius around its transform's position.
	public class Collider : Component { public float radius = 0.5f; }

	public static class Physics
	{
		public static bool Raycast(Ray ray) { return RaycastAll(ray).Length > 0; }

		public static RaycastHit[] RaycastAll(Ray ray)
		{
			List<RaycastHit> hits = new List<RaycastHit>();
			foreach (GameObject gameObject in GameObject.scene.Where(o => o.active))
			{
				Collider collider = gameObject.GetComponent<Collider>();
				if (collider == null) continue;
				Vector3 centre = gameObject.transform.position;
				float dx = centre.x - ray.origin.x, dy = centre.y - ray.origin.y;
				float depth = collider.radius * collider.radius - dx * dx - dy * dy;
				float surface = centre.z - MathF.Sqrt(depth);
				if (depth >= 0 && surface >= ray.origin.z)
					hits.Add(new RaycastHit { collider = collider, point = new Vector3(ray.origin.x, ray.origin.y, surface) });
			}
			return hits.ToArray();
		}
	}

	// Orthographic, looking along +z, unrotated.
	public class Camera : Component
	{
		public float orthographicSize = 5;

		public static Camera main
		{
			get { return GameObject.scene.Where(o => o.active && o.tag == "MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
		}

		float UnitsPerPixel { get { return 2 * orthographicSize / Screen.height; } }

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 camera = transform.position;
			return new Ray { origin = new Vector3(camera.x + (position.x - Screen.width / 2f) * UnitsPerPixel, camera.y + (position.y - Screen.height / 2f) * UnitsPerPixel, camera.z) };
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 camera = transform.position;
			return new Vector3((position.x - camera.x) / UnitsPerPixel + Screen.width / 2f, (position.y - camera.y) / UnitsPerPixel + Screen.height / 2f, position.z - camera.z);
		}
	}

	public enum KeyCode { Escape }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	// The host sets these before a frame; a key, the touches and a button going down or up last one frame.
	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool mouseHeld;
		public static KeyCode? keyDown;
		public static Touch[] touches = new Touch[0];
		static bool _wasHeld;

		public static int touchCount { get { return touches.Length; } }
		/// <summary>
		/// The button number is ignored in this stub; Unity tells the buttons apart.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return mouseHeld && !_wasHeld; }
		public static bool GetMouseButton(int button) { return mouseHeld; }
		public static bool GetMouseButtonUp(int button) { return !mouseHeld && _wasHeld; }
		public static bool GetKeyDown(KeyCode key) { return keyDown == key; }

		internal static void EndFrame()
		{
			_wasHeld = mouseHeld;
			keyDown = null;
			touches = new Touch[0];
		}
	}

	public class GUIStyle { }
	public class Texture : Object { }
	public class AudioClip : Object { }

	public static class GUI
	{
		// True in the frame in which the mouse button goes up inside rect; GUI y counts from the top.
		public static bool Button(Rect rect, Texture image, GUIStyle style)
		{
			float x = Input.mousePosition.x, y = Screen.height - Input.mousePosition.y;
			return Input.GetMouseButtonUp(0) && x >= rect.x && x < rect.x + rect.width && y >= rect.y && y < rect.y + rect.height;
		}
	}

	public static class Application
	{
		public static string loadedLevelName = "";

		// Ends the current scene: its behaviours get OnDisable, its objects and coroutines are dropped.
		public static void LoadLevel(string name)
		{
			// No OnDestroy is called in this stub, whereas Unity destroys each object of the old
			// scene.
			foreach (MonoBehaviour behaviour in Engine.Behaviours(false).Where(b => b._woken))
				Engine.Call(behaviour, "OnDisable");
			GameObject.scene.Clear();
			Engine.Clear();
			loadedLevelName = name;
			Console.WriteLine("[scene] " + name);
		}

		public static void OpenURL(string url) { Console.WriteLine("[url] " + url); }
	}

	public class AudioSource : Component
	{
		public float volume = 1;

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
		{
			Console.WriteLine("[sound] " + clip.name + " " + volume);
		}

		public void Play() { Console.WriteLine("[music] " + gameObject.name + " plays"); }
		public void Stop() { Console.WriteLine("[music] " + gameObject.name + " stops"); }
	}

	public class ParticleSystem : Component
	{
		public void Emit(int count) { Console.WriteLine("[particles] " + gameObject.name + " " + count); }
	}

	// A MonoBehaviour here, so that the frame loop tells when it is switched on.
	public class ParticleEmitter : MonoBehaviour
	{
		public bool emit = true;
		void OnEnable() { Console.WriteLine("[particles] " + gameObject.name + " on"); }
	}

	// Kept in memory for the run.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> _values = new Dictionary<string, object>();
		public static int GetInt(string key, int defaultValue) { return _values.TryGetValue(key, out object value) ? (int)value : defaultValue; }
		public static string GetString(string key, string defaultValue) { return _values.TryGetValue(key, out object value) ? (string)value : defaultValue; }
		public static void SetInt(string key, int value) { _values[key] = value; }
		public static void SetString(string key, string value) { _values[key] = value; }
	}

	public class MissingComponentException : Exception
	{
		public MissingComponentException(string message) : base(message) { }
	}
}
