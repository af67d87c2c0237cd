// Stand-in for the game engine, not the engine itself: objects, components and scripts, only as far
// as the scripts in src/ and the example host call them.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

	public class Object {

		internal bool destroyed;
		string objectName;

		public virtual string name {
			get { return objectName; }
			set { objectName = value; }
		}

		// A destroyed object compares equal to null, as in the engine.
		public static bool operator == (Object a, Object b) {
			bool aIsNull = (object)a == null || a.destroyed;
			bool bIsNull = (object)b == null || b.destroyed;
			if (aIsNull || bIsNull) {
				return aIsNull && bIsNull;
			}
			return ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b) {
			return !(a == b);
		}

		public override bool Equals (object other) {
			return ReferenceEquals (this, other);
		}

		public override int GetHashCode () {
			return base.GetHashCode ();
		}

		// Destroyed at the end of the frame.
		public static void Destroy (Object obj) {
			Host.toDestroy.Add (obj);
		}

		// Clones a prefab object with its components; the clone enters the scene at the position.
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject (source.name + "(Clone)");
			copy.layer = source.layer;
			foreach (Component component in source.components) {
				if (!(component is Transform)) {
					Component clone = component.Clone ();
					clone.gameObject = copy;
					copy.components.Add (clone);
				}
			}
			copy.transform.position = position;
			copy.transform.localEulerAngles = source.transform.localEulerAngles;
			return copy;
		}

		public static T[] FindObjectsOfType<T> () where T : Object {
			List<T> found = new List<T> ();
			foreach (GameObject gameObject in Host.objects) {
				if (gameObject.activeInHierarchy) {
					foreach (Component component in gameObject.components) {
						if (component is T t) {
							found.Add (t);
						}
					}
				}
			}
			return found.ToArray ();
		}
	}

	public sealed class GameObject : Object {

		internal List<Component> components = new List<Component> ();
		bool isActive = true;
		public int layer;

		public Transform transform { get; private set; }

		public GameObject (string name) {
			this.name = name;
			AddComponent<Transform> ();
			Host.objects.Add (this);
		}

		public bool activeInHierarchy {
			get { return isActive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) {
			isActive = value;
		}

		// A Transform added to the object, such as a RectTransform, takes the place of the old one.
		public T AddComponent<T> () where T : Component, new () {
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			if (component is Transform) {
				components.Remove (transform);
				transform = component as Transform;
			}
			return component;
		}

		public T GetComponent<T> () {
			foreach (Component component in components) {
				if (component is T found) {
					return found;
				}
			}
			return default (T);
		}

		public void SendMessage (string methodName) {
			SendMessage (methodName, null);
		}

		public void SendMessage (string methodName, object value) {
			if (!Receive (methodName, value)) {
				Debug.LogError ("SendMessage " + methodName + " has no receiver on " + name);
			}
		}

		// Calls the method, public or not, on each script of an active object; one with no parameter
		// takes a call that carries a value.
		internal bool Receive (string methodName, object value) {
			bool received = false;
			if (activeInHierarchy) {
				foreach (Component component in components.ToArray ()) {
					if (component is MonoBehaviour && Host.Call (component, methodName, value)) {
						received = true;
					}
				}
			}
			return received;
		}
	}

	public class Component : Object {

		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}

		internal virtual Component Clone () {
			return (Component)MemberwiseClone ();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Component {

		internal bool awoken;
		internal bool started;

		// Runs at once up to the first yield; a WaitForSeconds resumes it later.
		public void StartCoroutine (IEnumerator routine) {
			Host.Resume (this, routine);
		}
	}

	public class WaitForSeconds {

		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	// Position is kept in world space; the parent links the hierarchy for activity.
	public class Transform : Component {

		public Vector3 position;
		public Vector3 localEulerAngles;
		public Transform parent;

		// Moves in local space: a turn of 180 degrees about Y moves the other way.
		public void Translate (Vector3 translation) {
			float yaw = localEulerAngles.y * Mathf.Deg2Rad;
			float cos = (float)Math.Cos (yaw);
			float sin = (float)Math.Sin (yaw);
			position = new Vector3 (position.x + translation.x * cos + translation.z * sin, position.y + translation.y, position.z - translation.x * sin + translation.z * cos);
		}
	}

	public class RectTransform : Transform {
	}

	[AttributeUsage (AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute {
	}
}
