// The host's part of the engine stand-in (UnityEngine.cs): holds the scene, runs frames and
// coroutines, and takes the mouse button from the example or the tests.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Host {
	public const float frameTime = 1 / 60f;
	public static bool mouseHeld;
	internal static bool heldLastFrame;
	internal static List<GameObject> objects = new List<GameObject>();
	static List<MonoBehaviour> started = new List<MonoBehaviour>();
	static Dictionary<IEnumerator, float> waiting = new Dictionary<IEnumerator, float>();
	static float time;

	// Starts an empty scene in a fresh run: no objects, input, prefs, level, ads or coroutines.
	public static void NewScene() {
		objects.Clear();
		started.Clear();
		waiting.Clear();
		PlayerPrefs.values.Clear();
		time = 0;
		mouseHeld = heldLastFrame = false;
		Input.mousePosition = new Vector3();
		Input.touches = new Touch[0];
		Application.platform = RuntimePlatform.LinuxPlayer;
		Application.loadedLevelName = null;
		Screen.width = 800;
		Screen.height = 480;
		AdNetwork.interstitialsShown = 0;
		AdNetwork.bannerHidden = false;
	}

	// Start once, then Update, on the scripts of active objects; then the coroutines whose wait is over.
	public static void Frame() {
		time += frameTime;
		foreach (GameObject o in objects.ToArray()) {
			foreach (MonoBehaviour script in o.components.OfType<MonoBehaviour>()) {
				if (!o.activeSelf)
					continue;
				if (!started.Contains(script)) {
					started.Add(script);
					Call(script, "Start");
				}
				Call(script, "Update");
			}
		}
		foreach (KeyValuePair<IEnumerator, float> routine in waiting.ToArray()) {
			if (routine.Value <= time) {
				waiting.Remove(routine.Key);
				Resume(routine.Key);
			}
		}
		heldLastFrame = mouseHeld;
	}

	internal static void Resume(IEnumerator routine) {
		if (routine.MoveNext()) {
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			waiting[routine] = time + (wait == null ? 0 : wait.seconds);
		}
	}

	static void Call(MonoBehaviour script, string name) {
		MethodInfo method = script.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		if (method != null)
			method.Invoke(script, null);
	}
}
