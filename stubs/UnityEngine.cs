// Stand-in for the Unity engine, which is not rebuilt here: the members that the scripts in src/
// call, enough for them to run on the host in Host.cs. Cameras are orthographic and look along +z.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		/// <summary>
		/// Only null counts as false here; Unity's operator also gives false for a destroyed
		/// object.
		/// </summary>
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null); }
	}

	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	// Runs from origin along +z.
	public struct Ray { public Vector3 origin; }

	public struct RaycastHit { public Collider collider; }

	public class GameObject : Object {
		public string name, tag;
		bool active = true;
		internal List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			AddComponent<Transform>();
			Host.objects.Add(this);
		}

		public Transform transform { get { return GetComponent<Transform>(); } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public void SetActive(bool value) { active = value; }

		// A RectTransform takes the place of the plain Transform.
		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			if (component is Transform) components.Remove(transform);
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		public static GameObject FindGameObjectWithTag(string tag) { return Host.objects.Find(o => o.active && o.tag == tag); }
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class Transform : Component {
		public Vector3 localPosition, localScale = new Vector3(1, 1, 1);
		/// <summary>
		/// Gives localPosition and ignores any parent, whereas Unity's position is in world space.
		/// </summary>
		public Vector3 position { get { return localPosition; } }
	}

	public class RectTransform : Transform { }
	public class Collider : Component { }
	public class Renderer : Component { }
	public class SpriteRenderer : Renderer { public Sprite sprite; }
	public class Sprite : Object { public Rect rect, textureRect; }

	public class MonoBehaviour : Component {
		/// <summary>
		/// Returns void, unlike Unity's Coroutine; as in Unity, it runs to the first yield at once,
		/// and Host resumes it in later frames.
		/// </summary>
		public void StartCoroutine(IEnumerator routine) { Host.Resume(routine); }
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Camera : Component {
		// Half the screen's height is 5 world units, Unity's default orthographic size.
		float pixelsPerUnit { get { return Screen.height / 10f; } }

		public Ray ScreenPointToRay(Vector3 point) {
			Vector3 c = transform.position;
			return new Ray { origin = new Vector3(c.x + (point.x - Screen.width / 2f) / pixelsPerUnit, c.y + (point.y - Screen.height / 2f) / pixelsPerUnit, c.z) };
		}

		public Vector3 WorldToScreenPoint(Vector3 point) {
			Vector3 c = transform.position;
			return new Vector3((point.x - c.x) * pixelsPerUnit + Screen.width / 2f, (point.y - c.y) * pixelsPerUnit + Screen.height / 2f, point.z - c.z);
		}
	}

	public static class Physics {
		// Hits the nearest active collider whose box, position ± scale/2, the ray passes within maxDistance.
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance) {
			hit = new RaycastHit();
			foreach (GameObject o in Host.objects) {
				Collider collider = o.GetComponent<Collider>();
				Vector3 p = o.transform.position, s = o.transform.localScale;
				float distance = p.z - s.z / 2 - ray.origin.z;
				if (o.activeSelf && collider && Math.Abs(ray.origin.x - p.x) <= s.x / 2 && Math.Abs(ray.origin.y - p.y) <= s.y / 2 && distance >= 0 && distance <= maxDistance) {
					maxDistance = distance;
					hit.collider = collider;
				}
			}
			return hit.collider;
		}
	}

	public enum TouchPhase { Began, Moved, Ended }

	public struct Touch {
		public Vector2 position;
		public TouchPhase phase;
	}

	// Set by the host; the mouse button is Host.mouseHeld.
	public static class Input {
		public static Vector3 mousePosition;
		public static Touch[] touches = new Touch[0];
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		/// <summary>
		/// The button argument is ignored, so every button number reads the one Host.mouseHeld,
		/// unlike Unity, which tracks each mouse button on its own.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return Host.mouseHeld && !Host.heldLastFrame; }
		public static bool GetMouseButton(int button) { return Host.mouseHeld; }
		public static bool GetMouseButtonUp(int button) { return !Host.mouseHeld && Host.heldLastFrame; }
	}

	public enum RuntimePlatform { LinuxPlayer, IPhonePlayer, Android }

	// Levels are scenes, which are not written: LoadLevel records and logs the one asked for.
	public static class Application {
		public static RuntimePlatform platform;
		public static string loadedLevelName;
		public static void LoadLevel(string name) {
			loadedLevelName = name;
			Debug.Log("LoadLevel " + name);
		}
	}

	public static class Screen {
		public static int width = 800, height = 480;
	}

	// Keeps values for the run.
	public static class PlayerPrefs {
		internal static Dictionary<string, object> values = new Dictionary<string, object>();
		public static void SetString(string key, string value) { values[key] = value; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static string GetString(string key) { return values.ContainsKey(key) ? (string)values[key] : ""; }
		public static int GetInt(string key) { return values.ContainsKey(key) ? (int)values[key] : 0; }
		/// <summary>
		/// Save does nothing here; Unity writes the prefs to persistent storage.
		/// </summary>
		public static void Save() { }
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
	}
}
