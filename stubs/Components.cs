// Stand-in for Unity's physics, audio, rendering and UI components (UnityEngine API), so the
// game's scripts can run without Unity: nothing is drawn or heard, no body moves and no contact is
// resolved. Only the members the game's scripts and the host's scenes call.
using System;

namespace UnityEngine {
	public static class Physics2D {
		public static Vector2 gravity = new Vector2(0f, -9.81f);

		/// <summary>
		/// The nearest enabled box of a live object that the segment from origin to
		/// origin + direction * distance crosses.
		/// </summary>
		public static RaycastHit2D Raycast (Vector2 origin, Vector2 direction, float distance) {
			RaycastHit2D hit = new RaycastHit2D();
			float nearest = float.MaxValue;
			foreach (BoxCollider2D box in Resources.FindObjectsOfTypeAll<BoxCollider2D>()) {
				Vector2 centre = box.transform.position;
				float enter = 0f, exit = distance;
				if (box.enabled && !box.gameObject.destroyed
					&& Slab(origin.x, direction.x, centre.x, box.size.x / 2, ref enter, ref exit)
					&& Slab(origin.y, direction.y, centre.y, box.size.y / 2, ref enter, ref exit)
					&& enter < nearest) {
					nearest = enter;
					hit.collider = box;
				}
			}
			return hit;
		}

		// Narrows the segment's span [enter, exit] to where it lies within centre +- half on one axis.
		static bool Slab (float origin, float direction, float centre, float half, ref float enter, ref float exit) {
			if (direction == 0f) return Math.Abs(origin - centre) <= half;
			float a = (centre - half - origin) / direction, b = (centre + half - origin) / direction;
			enter = Math.Max(enter, Math.Min(a, b));
			exit = Math.Min(exit, Math.Max(a, b));
			return enter <= exit;
		}
	}

	public struct RaycastHit2D {
		public Collider2D collider;
	}

	public class Collider2D : Behaviour {
	}

	/// <summary>
	/// An axis-aligned box centred on its object.
	/// </summary>
	public class BoxCollider2D : Collider2D {
		public Vector2 size;
	}

	/// <summary>
	/// Mass 1: a force changes the velocity by force * fixedDeltaTime.
	/// </summary>
	public class Rigidbody2D : Component {
		public Vector2 velocity;

		public void AddForce (Vector2 force) {
			velocity = new Vector2(velocity.x + force.x * Time.fixedDeltaTime, velocity.y + force.y * Time.fixedDeltaTime);
		}
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool isPlaying { get; private set; }

		public void Play () {
			isPlaying = true;
		}

		public void PlayOneShot (AudioClip oneShot) {
		}
	}

	public class SpriteRenderer : Component {
		public Color color;
	}

	/// <summary>
	/// Keeps the name of the state it was last told to play.
	/// </summary>
	public class Animator : Behaviour {
		public string state { get; private set; }

		public void Play (string stateName) {
			state = stateName;
		}
	}
}

namespace UnityEngine.UI {
	public class Text : MonoBehaviour {
		public string text = "";
		public Color color;
	}
}

namespace UnityStandardAssets.CrossPlatformInput {
	/// <summary>
	/// In a standalone build the same buttons and axes as Input.
	/// </summary>
	public static class CrossPlatformInputManager {
		public static bool GetButtonDown (string name) {
			return UnityEngine.Input.GetButtonDown(name);
		}

		public static float GetAxis (string name) {
			return UnityEngine.Input.GetAxis(name);
		}
	}
}
