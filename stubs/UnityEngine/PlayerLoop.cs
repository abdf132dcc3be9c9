// Stand-in for the Unity engine: its player loop, which the host drives a frame or a click at a time.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class PlayerLoop {
		public static readonly List<GameObject> objects = new List<GameObject>();
		static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
		static readonly List<(float due, IEnumerator routine)> waiting = new List<(float due, IEnumerator routine)>();
		static float time;

		// A frame of dt seconds: Start once on each script not yet started, then Update on each, then the coroutines that are due.
		public static void Frame(float dt) {
			Time.deltaTime = dt;
			time += dt;
			List<MonoBehaviour> scripts = objects.SelectMany(item => item.components).OfType<MonoBehaviour>().ToList();
			foreach (MonoBehaviour script in scripts)
				if (started.Add(script))
					Send(script, "Start");
			foreach (MonoBehaviour script in scripts)
				Send(script, "Update");
			foreach (var coroutine in waiting.Where(item => item.due <= time).ToList()) {
				waiting.Remove(coroutine);
				Resume(coroutine.routine);
			}
		}

		public static void Click(GameObject target) {
			// Unlike Unity, no Collider is needed for OnMouseDown here.
			foreach (MonoBehaviour script in target.components.OfType<MonoBehaviour>().ToList())
				Send(script, "OnMouseDown");
		}

		public static void Clear() {
			objects.Clear();
			started.Clear();
			waiting.Clear();
			time = 0;
		}

		internal static void Resume(IEnumerator routine) {
			if (routine.MoveNext())
				waiting.Add((time + ((routine.Current as WaitForSeconds)?.seconds ?? 0), routine));
		}

		// As in Unity, the message methods may be private.
		static void Send(MonoBehaviour script, string message) {
			script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, null);
		}
	}
}
