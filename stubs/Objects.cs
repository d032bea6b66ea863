// Stand-in for Unity's object model (UnityEngine API), so the game's scripts can run without Unity.
// Only the members the game's scripts and the host's scenes call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		public string name;

		public static void Destroy (GameObject obj) {
			obj.destroyed = true;
		}

		public static void DontDestroyOnLoad (GameObject target) {
			target.kept = true;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform { get; private set; }
		internal readonly List<Component> components = new List<Component>();
		internal bool kept, destroyed;

		public GameObject (string name, params Type[] components) {
			this.name = name;
			Engine.objects.Add(this);
			foreach (Type type in components) {
				AddComponent(type);
			}
			if (transform == null) {
				AddComponent(typeof(Transform));
			}
		}

		public T AddComponent<T> () where T : Component {
			return (T)AddComponent(typeof(T));
		}

		/// <summary>
		/// Adding a script here calls no Awake on it, unlike Unity, which calls Awake at once.
		/// </summary>
		public Component AddComponent (Type type) {
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			if (component is Transform) {
				transform = (Transform)component;
			}
			return component;
		}

		public T GetComponent<T> () {
			return components.OfType<T>().FirstOrDefault();
		}

		/// <summary>
		/// A message that no script takes is ignored here, unlike Unity, which by default logs an
		/// error.
		/// </summary>
		public void SendMessage (string methodName, object value) {
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToArray()) {
				Engine.Send(script, methodName, value);
			}
		}

		public static GameObject Find (string name) {
			return Engine.objects.Find(o => o.name == name && !o.destroyed);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T> () {
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public void StartCoroutine (IEnumerator routine) {
			Engine.StartRoutine(this, routine);
		}
	}

	public class Transform : Component {
		public Vector3 localPosition;
		public Quaternion rotation;
		private Transform parentTransform;
		private readonly List<Transform> children = new List<Transform>();

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}

		/// <summary>
		/// Only adds the parent's position, unlike Unity, which also applies the parent's rotation
		/// and scale.
		/// </summary>
		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + localPosition; }
		}

		public Transform Find (string childName) {
			return children.Find(c => c.gameObject.name == childName);
		}
	}

	public class RectTransform : Transform {
	}

	public static class Resources {
		public static T[] FindObjectsOfTypeAll<T> () where T : Object {
			return Engine.objects.SelectMany(o => o.components).OfType<T>().ToArray();
		}
	}
}
