// Stand-in for the part of the Unity engine that is not its API: the frame loop. The host
// registers the scenes in build order, loads the first one and runs frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		static readonly List<Routine> routines = new List<Routine>();
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static long frame, levelFrame;
		internal static string pending;

		/// <summary>
		/// Told the name of each scene that loads.
		/// </summary>
		public static event Action<string> SceneLoaded;

		public static void Register (string sceneName, Action build) {
			scenes.Add(new KeyValuePair<string, Action>(sceneName, build));
		}

		/// <summary>
		/// Starts a fresh run: every object goes, gravity, time and input are reset and the first
		/// scene loads (with no OnLevelWasLoaded, as in Unity).
		/// </summary>
		public static void Start () {
			objects.Clear();
			routines.Clear();
			Input.axes.Clear();
			Physics2D.gravity = new Vector2(0f, -9.81f);
			frame = 0;
			Load(scenes[0].Key, false);
		}

		public static void Run (float seconds) {
			for (long frames = (long)Math.Round(seconds / Time.fixedDeltaTime); frames > 0; frames--) {
				Frame();
			}
		}

		public static void Frame () {
			if (pending != null) {
				Load(pending, true);
			}
			foreach (MonoBehaviour script in Scripts(objects).Where(s => !s.started)) {
				script.started = true;
				Send(script, "Start");
			}
			Send(Scripts(objects), "FixedUpdate");
			Send(Scripts(objects), "Update");
			foreach (Routine routine in routines.Where(r => r.due <= frame).ToArray()) {
				routine.Step();
			}
			Send(Scripts(objects), "LateUpdate");
			objects.RemoveAll(o => o.destroyed);
			routines.RemoveAll(r => r.done || r.owner.gameObject.destroyed);
			Input.Release();
			frame++;
		}

		static void Load (string sceneName, bool notify) {
			pending = null;
			int index = scenes.FindIndex(s => s.Key == sceneName);
			if (index < 0) throw new ArgumentException("No scene " + sceneName + " in the build");
			objects.ForEach(o => o.destroyed |= !o.kept);
			objects.RemoveAll(o => o.destroyed);
			routines.RemoveAll(r => r.owner.gameObject.destroyed);
			int kept = objects.Count;
			Application.loadedLevelName = sceneName;
			levelFrame = frame;
			scenes[index].Value();
			Send(Scripts(objects.Skip(kept)), "Awake");
			if (notify) {
				Send(Scripts(objects), "OnLevelWasLoaded", index);
			}
			if (SceneLoaded != null) SceneLoaded(sceneName);
		}

		static MonoBehaviour[] Scripts (IEnumerable<GameObject> owners) {
			return owners.SelectMany(o => o.components).OfType<MonoBehaviour>().ToArray();
		}

		static void Send (MonoBehaviour[] scripts, string message, params object[] args) {
			foreach (MonoBehaviour script in scripts) {
				Send(script, message, args);
			}
		}

		/// <summary>
		/// Calls the script's method of that name, private or public, if it has one. As in Unity, an
		/// exception in a script is logged and the frame goes on.
		/// </summary>
		internal static void Send (MonoBehaviour script, string message, params object[] args) {
			MethodInfo method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try {
				if (method != null) method.Invoke(script, method.GetParameters().Length == 0 ? null : args);
			}
			catch (TargetInvocationException e) {
				Console.Error.WriteLine(e.InnerException);
			}
		}

		internal static void StartRoutine (MonoBehaviour owner, IEnumerator body) {
			Routine routine = new Routine { owner = owner, body = body };
			routines.Add(routine);
			routine.Step();
		}

		/// <summary>
		/// A coroutine: runs to its next yield when its frame is due. null waits a frame,
		/// WaitForSeconds that much game time.
		/// </summary>
		class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public long due;
			public bool done;

			public void Step () {
				if (!body.MoveNext()) {
					done = true;
					return;
				}
				WaitForSeconds wait = body.Current as WaitForSeconds;
				due = frame + (wait == null ? 1 : (long)Math.Ceiling(wait.seconds / Time.fixedDeltaTime - 1e-4));
			}
		}
	}
}
