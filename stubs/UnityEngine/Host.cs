// Stand-in for the game engine, not the engine itself: the player loop that the host runs frame by
// frame, scenes, time, input, screen and log, only as far as the scripts in src/ and the example
// host call them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine {

	// What the host program calls: start with a scene, then one Frame for each frame.
	public static class Host {

		internal static List<GameObject> objects = new List<GameObject> ();
		internal static List<Object> toDestroy = new List<Object> ();
		internal static string sceneToLoad;
		static List<Coroutine> coroutines = new List<Coroutine> ();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo> ();

		// Clears the world, time and input, then builds the first scene.
		public static void Start (string firstScene) {
			Time.time = 0;
			Application.hasQuit = false;
			Input.Clear ();
			AudioSource.oneShots.Clear ();
			Load (firstScene);
		}

		public static void Frame (float deltaTime) {
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			foreach (MonoBehaviour behaviour in Behaviours ()) {
				if (!behaviour.awoken && behaviour.gameObject.activeInHierarchy) {
					behaviour.awoken = true;
					Call (behaviour, "Awake", null);
				}
			}
			foreach (MonoBehaviour behaviour in Behaviours ()) {
				if (behaviour.awoken && !behaviour.started && behaviour.gameObject.activeInHierarchy) {
					behaviour.started = true;
					Call (behaviour, "Start", null);
				}
			}
			Physics2D.SendTriggerContacts ();
			Send ("Update");
			RunCoroutines ();
			Send ("LateUpdate");
			foreach (Object obj in toDestroy.ToArray ()) {
				DestroyNow (obj);
			}
			toDestroy.Clear ();
			if (sceneToLoad != null) {
				Load (sceneToLoad);
			}
			Input.EndFrame ();
		}

		// Every object of the scene is replaced by those of the scene registered under the name.
		static void Load (string sceneName) {
			sceneToLoad = null;
			foreach (GameObject gameObject in objects.ToArray ()) {
				DestroyNow (gameObject);
			}
			toDestroy.Clear ();
			coroutines.Clear ();
			Physics2D.contacts.Clear ();
			SceneManager.scenes[sceneName] ();
		}

		static void DestroyNow (Object obj) {
			obj.destroyed = true;
			if (obj is GameObject gameObject) {
				foreach (Component component in gameObject.components) {
					component.destroyed = true;
				}
				objects.Remove (gameObject);
			}
		}

		static List<MonoBehaviour> Behaviours () {
			List<MonoBehaviour> behaviours = new List<MonoBehaviour> ();
			foreach (GameObject gameObject in objects.ToArray ()) {
				foreach (Component component in gameObject.components.ToArray ()) {
					if (component is MonoBehaviour behaviour) {
						behaviours.Add (behaviour);
					}
				}
			}
			return behaviours;
		}

		static void Send (string methodName) {
			foreach (MonoBehaviour behaviour in Behaviours ()) {
				if (behaviour.started && !behaviour.destroyed && behaviour.gameObject.activeInHierarchy) {
					Call (behaviour, methodName, null);
				}
			}
		}

		// Calls the named method if the script has one; what it throws is logged and the frame goes on.
		internal static bool Call (Component target, string methodName, object value) {
			Type type = target.GetType ();
			string key = type.FullName + "." + methodName;
			if (!methods.TryGetValue (key, out MethodInfo method)) {
				for (Type t = type; method == null && t != typeof (MonoBehaviour); t = t.BaseType) {
					foreach (MethodInfo m in t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						if (m.Name == methodName && m.GetParameters ().Length <= 1) {
							method = m;
						}
					}
				}
				methods[key] = method;
			}
			if (method == null) {
				return false;
			}
			try {
				method.Invoke (target, method.GetParameters ().Length == 0 ? null : new object[] { value });
			} catch (TargetInvocationException e) {
				Debug.LogError (e.InnerException);
			}
			return true;
		}

		internal static void Resume (MonoBehaviour owner, IEnumerator routine) {
			try {
				if (routine.MoveNext ()) {
					WaitForSeconds wait = routine.Current as WaitForSeconds;
					coroutines.Add (new Coroutine { owner = owner, routine = routine, resumeTime = Time.time + (wait != null ? wait.seconds : 0) });
				}
			} catch (Exception e) {
				Debug.LogError (e);
			}
		}

		static void RunCoroutines () {
			foreach (Coroutine coroutine in coroutines.ToArray ()) {
				if (coroutine.owner.destroyed) {
					coroutines.Remove (coroutine);
				} else if (coroutine.owner.gameObject.activeInHierarchy && Time.time >= coroutine.resumeTime) {
					coroutines.Remove (coroutine);
					Resume (coroutine.owner, coroutine.routine);
				}
			}
		}

		class Coroutine {
			public MonoBehaviour owner;
			public IEnumerator routine;
			public float resumeTime;
		}
	}

	public static class Application {

		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;

		// Set by Quit; the host reads it to stop.
		public static bool hasQuit;

		public static void Quit () {
			hasQuit = true;
		}

		public static void LoadLevel (string name) {
			SceneManager.LoadScene (name);
		}
	}

	public enum RuntimePlatform {
		LinuxPlayer,
		Android
	}

	public static class Time {
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public static class Screen {
		public static int height = 800;
	}

	public enum KeyCode {
		Space,
		Escape,
		A,
		L
	}

	// The host presses and releases keys; a key is down in the frame it was pressed.
	public static class Input {

		static HashSet<KeyCode> held = new HashSet<KeyCode> ();
		static HashSet<KeyCode> pressed = new HashSet<KeyCode> ();

		public static bool GetKey (KeyCode key) {
			return held.Contains (key);
		}

		public static bool GetKeyDown (KeyCode key) {
			return pressed.Contains (key);
		}

		public static void Press (KeyCode key) {
			if (held.Add (key)) {
				pressed.Add (key);
			}
		}

		public static void Release (KeyCode key) {
			held.Remove (key);
		}

		internal static void EndFrame () {
			pressed.Clear ();
		}

		internal static void Clear () {
			held.Clear ();
			pressed.Clear ();
		}
	}

	public static class Debug {

		public static void Log (object message, Object context = null) {
			Console.Error.WriteLine ("Log: " + message);
		}

		public static void LogWarning (object message, Object context = null) {
			Console.Error.WriteLine ("Warning: " + message);
		}

		public static void LogError (object message, Object context = null) {
			Console.Error.WriteLine ("Error: " + message);
		}
	}
}

namespace UnityEngine.SceneManagement {

	// The host registers each scene's builder under the scene's name.
	public static class SceneManager {

		public static Dictionary<string, Action> scenes = new Dictionary<string, Action> ();

		// Takes effect at the end of the frame.
		public static void LoadScene (string sceneName) {
			Host.sceneToLoad = sceneName;
		}
	}
}
