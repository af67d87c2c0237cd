// Stand-in for the game engine, not the engine itself: camera, sound, animator, renderer, 2D physics
// and UI components, only as far as the scripts in src/ and the example host call them. Nothing is
// drawn or heard: clips are named placeholders.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public class Camera : Behaviour {

		public float orthographicSize = 5;

		public static Camera main {
			get {
				Camera[] cameras = FindObjectsOfType<Camera> ();
				return cameras.Length > 0 ? cameras[0] : null;
			}
		}
	}

	public class AudioClip : Object {

		public AudioClip (string name) {
			this.name = name;
		}
	}

	public class AudioSource : Behaviour {

		// The one-shot clips played, by name, for the host to read.
		public static List<string> oneShots = new List<string> ();

		public AudioClip clip;
		public float volume = 1;
		public bool isPlaying { get; private set; }

		public void Play () {
			isPlaying = true;
		}

		public void Stop () {
			isPlaying = false;
		}

		public void PlayOneShot (AudioClip clip) {
			oneShots.Add (clip.name);
		}
	}

	// Keeps the parameters that scripts set; the host's animation part reads them and sets the state.
	public class Animator : Behaviour {

		Dictionary<string, bool> parameters = new Dictionary<string, bool> ();
		string stateName = string.Empty;

		public void SetBool (string name, bool value) {
			parameters[name] = value;
		}

		public bool GetBool (string name) {
			return parameters.TryGetValue (name, out bool value) && value;
		}

		public void SetTrigger (string name) {
			parameters[name] = true;
		}

		public void ResetTrigger (string name) {
			parameters[name] = false;
		}

		public void Play (string stateName) {
			this.stateName = stateName;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo (int layerIndex) {
			return new AnimatorStateInfo { stateName = stateName };
		}

		internal override Component Clone () {
			Animator copy = (Animator)base.Clone ();
			copy.parameters = new Dictionary<string, bool> (parameters);
			return copy;
		}
	}

	public struct AnimatorStateInfo {

		internal string stateName;

		public bool IsName (string name) {
			return stateName == name;
		}
	}

	public class Renderer : Behaviour {
	}

	public class Collider2D : Behaviour {
		public bool isTrigger;
	}

	// An axis-aligned box of the size, centred on the object's position.
	public class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2 (1, 1);
	}

	public struct RaycastHit2D {
		public Collider2D collider;
	}

	public static class Physics2D {

		internal static HashSet<KeyValuePair<BoxCollider2D, BoxCollider2D>> contacts = new HashSet<KeyValuePair<BoxCollider2D, BoxCollider2D>> ();

		// The nearest collider in the layer mask that the ray crosses, or none.
		public static RaycastHit2D Raycast (Vector2 origin, Vector2 direction, float distance, int layerMask) {
			RaycastHit2D hit = new RaycastHit2D ();
			float nearest = distance;
			foreach (BoxCollider2D box in Object.FindObjectsOfType<BoxCollider2D> ()) {
				float enter = 0;
				float exit = nearest;
				Vector3 centre = box.transform.position;
				if (box.enabled && (layerMask & (1 << box.gameObject.layer)) != 0
					&& Crosses (origin.x, direction.x, centre.x, box.size.x / 2, ref enter, ref exit)
					&& Crosses (origin.y, direction.y, centre.y, box.size.y / 2, ref enter, ref exit)) {
					nearest = enter;
					hit.collider = box;
				}
			}
			return hit;
		}

		static bool Crosses (float origin, float direction, float centre, float halfSize, ref float enter, ref float exit) {
			if (direction == 0) {
				return Math.Abs (origin - centre) <= halfSize;
			}
			float first = (centre - halfSize - origin) / direction;
			float second = (centre + halfSize - origin) / direction;
			enter = Math.Max (enter, Math.Min (first, second));
			exit = Math.Min (exit, Math.Max (first, second));
			return enter <= exit;
		}

		// OnTriggerEnter2D goes once to a trigger's object when another collider starts to overlap it.
		internal static void SendTriggerContacts () {
			BoxCollider2D[] boxes = Array.FindAll (Object.FindObjectsOfType<BoxCollider2D> (), box => box.enabled);
			HashSet<KeyValuePair<BoxCollider2D, BoxCollider2D>> touching = new HashSet<KeyValuePair<BoxCollider2D, BoxCollider2D>> ();
			foreach (BoxCollider2D trigger in boxes) {
				foreach (BoxCollider2D other in boxes) {
					if (trigger.isTrigger && other.gameObject != trigger.gameObject && Overlap (trigger, other)) {
						KeyValuePair<BoxCollider2D, BoxCollider2D> pair = new KeyValuePair<BoxCollider2D, BoxCollider2D> (trigger, other);
						touching.Add (pair);
						if (!contacts.Contains (pair)) {
							trigger.gameObject.Receive ("OnTriggerEnter2D", other);
						}
					}
				}
			}
			contacts = touching;
		}

		static bool Overlap (BoxCollider2D a, BoxCollider2D b) {
			Vector3 pa = a.transform.position;
			Vector3 pb = b.transform.position;
			return Math.Abs (pa.x - pb.x) < (a.size.x + b.size.x) / 2 && Math.Abs (pa.y - pb.y) < (a.size.y + b.size.y) / 2;
		}
	}
}

namespace UnityEngine.UI {

	public class Text : Behaviour {
		public string text = string.Empty;
		public Color color = new Color (1, 1, 1, 1);
	}

	public class Image : Behaviour {
		public Color color = new Color (1, 1, 1, 1);
	}
}
