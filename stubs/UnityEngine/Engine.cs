// Stand-in for the Unity engine, which can't run here: only the members that the game's scripts
// and the example call. It draws nothing; sounds, web pages and quitting are printed as lines.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	/// <summary>
	/// Equality here is exact; Unity's == on Vector3 allows a difference under 1e-5.
	/// </summary>
	public record struct Vector3(float x, float y, float z);

	public record struct Color32(byte r, byte g, byte b, byte a);

	public struct Quaternion {
		public static Quaternion identity;
	}

	public struct Bounds {
		public Vector3 size;
	}

	public class Object {
		public string name;

		// Copies a GameObject with fresh copies of its components, not yet started, at that position in the scene.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject source = (GameObject)original;
			// The copy keeps the source's name and ignores the rotation, unlike Unity, which
			// appends "(Clone)" and applies the rotation.
			GameObject copy = new GameObject(source.name);
			copy.tag = source.tag;
			copy.transform.position = position;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component component in source.components) {
				Component clone = (Component)component.MemberwiseClone();
				clone.gameObject = copy;
				copy.components.Add(clone);
			}
			return copy;
		}
	}

	public class GameObject : Object {
		public string tag;
		public Transform transform = new Transform();
		internal List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			PlayerLoop.objects.Add(this);
		}

		public Renderer renderer => GetComponent<Renderer>();
		public AudioSource audio => GetComponent<AudioSource>();

		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component {
			return (T)components.Find(component => component is T);
		}

		public static GameObject FindGameObjectWithTag(string tag) {
			return PlayerLoop.objects.Find(item => item.tag == tag);
		}
	}

	public class Transform {
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Vector3 eulerAngles;

		public void Rotate(float x, float y, float z) {
			eulerAngles = new Vector3(eulerAngles.x + x, eulerAngles.y + y, eulerAngles.z + z);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public Camera camera => GetComponent<Camera>();

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component {
	}

	public class MonoBehaviour : Behaviour {
		// Runs the coroutine at once to its first yield; the player loop resumes it when that is due.
		public void StartCoroutine(IEnumerator routine) {
			PlayerLoop.Resume(routine);
		}
	}

	public class Renderer : Component {
		public Bounds bounds;
	}

	public class Camera : Behaviour {
		public float orthographicSize;
		public int pixelWidth => Screen.width;
		public int pixelHeight => Screen.height;
		public static Camera main => GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
	}

	// Nothing is animated here: the parameters are taken and dropped.
	public class Animator : Behaviour {
		public float speed;

		public void SetInteger(string name, int value) {
		}
	}

	public class AudioSource : Behaviour {
		public void Play() {
			Console.WriteLine("sound: " + gameObject.tag);
		}
	}

	public class WaitForSeconds {
		public float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	public static class Screen {
		public static int width;
		public static int height;
	}

	public static class Time {
		public static float deltaTime;
	}

	public static class Random {
		static readonly System.Random generator = new System.Random();

		// The max is left out.
		public static int Range(int min, int max) {
			return generator.Next(min, max);
		}

		// Both ends are in.
		public static float Range(float min, float max) {
			return min + (max - min) * generator.Next(16777217) / 16777216f;
		}
	}

	public static class Resources {
		static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

		public static Object Load(string path) {
			return assets.GetValueOrDefault(path);
		}

		// The host registers a prefab under its path: an asset, kept out of the scene.
		public static void Register(string path, GameObject prefab) {
			PlayerLoop.objects.Remove(prefab);
			assets[path] = prefab;
		}
	}

	public static class Application {
		public static bool quitRequested;

		public static void Quit() {
			Console.WriteLine("quit");
			quitRequested = true;
		}

		public static void OpenURL(string url) {
			Console.WriteLine("open: " + url);
		}
	}
}
