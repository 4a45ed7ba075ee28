// Stand-in for the Unity engine (not rebuilt): the members this project calls, a scene and a frame loop.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;
public class HideInInspector : System.Attribute {}
public enum KeyCode { UpArrow, DownArrow, RightArrow }
public class Collision2D {}
public struct Quaternion { public static Quaternion identity; }
public struct RaycastHit2D { public Vector2 normal; }

public struct Vector2 (float x, float y) { public float x = x, y = y; }

public struct Vector3 (float x, float y, float z) {
	public float x = x, y = y, z = z;
	public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator - (Vector3 a, Vector3 b) => a + b * -1;
	public static Vector3 operator * (Vector3 a, float f) => new Vector3 (a.x * f, a.y * f, a.z * f);
}

public struct Color (float r, float g, float b, float a) { public float r = r, g = g, b = b, a = a; }

public static class Mathf {
	public static float Sqrt (float f) => (float)System.Math.Sqrt (f);
	public static float Lerp (float a, float b, float t) => a + (b - a) * System.Math.Clamp (t, 0, 1);
}

public static class Random { public static int Range (int min, int max) => System.Random.Shared.Next (min, max); }

public static class Time { public static float deltaTime, time; }
public static class Debug { public static void Log (object message) => System.Console.WriteLine (message); }

public static class PlayerPrefs {
	static Dictionary<string, int> values = new ();
	public static int GetInt (string key) => values.GetValueOrDefault (key);
	public static void SetInt (string key, int value) => values [key] = value;
}

public static class Input {
	internal static KeyCode[] held = {}, last = {};
	public static bool GetKey (KeyCode key) => held.Contains (key);
	public static bool GetKeyDown (KeyCode key) => held.Contains (key) && !last.Contains (key);
	public static bool GetKeyUp (KeyCode key) => !held.Contains (key) && last.Contains (key);
}

public class Object {
	public string name;

	/// <summary>
	/// The rotation argument is ignored here, unlike Unity, which applies it to the copy.
	/// </summary>
	public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
		var copy = new GameObject (original.name);
		foreach (var component in ((GameObject)original).components.Skip (1))
			((Component)component.MemberwiseClone ()).AttachTo (copy);
		copy.transform.position = position;
		return copy;
	}

	/// <summary>
	/// Removal is immediate and expects a GameObject, unlike Unity, which destroys at the end of
	/// the frame and also accepts a component.
	/// </summary>
	public static void Destroy (Object obj) => GameObject.scene.Remove ((GameObject)obj);
}

public class GameObject : Object {
	public static List<GameObject> scene = new ();
	public static List<(IEnumerator routine, float at)> waiting = new ();
	internal List<Component> components = new ();
	public string tag = "Untagged";
	public Transform transform;
	public Renderer renderer = new ();
	public GameObject gameObject => this;

	public GameObject (string name) {
		this.name = name;
		transform = AddComponent<Transform> ();
		scene.Add (this);
	}

	public T AddComponent<T> () where T : Component, new() => (T)new T ().AttachTo (this);
	public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();

	public static void Frame (float deltaTime, params KeyCode[] keys) {
		Time.time += Time.deltaTime = deltaTime;
		Input.last = Input.held;
		Input.held = keys;
		foreach (var component in scene.ToArray ().SelectMany (o => o.components.ToArray ())) {
			if (!component.started)
				component.Call ("Start");
			component.started = true;
			component.Call ("Update");
		}
		foreach (var wait in waiting.ToArray ().Where (w => w.at <= Time.time)) {
			waiting.Remove (wait);
			MonoBehaviour.Resume (wait.routine);
		}
	}
}

public class Component : Object {
	public GameObject gameObject;
	internal bool started;
	public Transform transform => gameObject.transform;
	public Renderer renderer => gameObject.renderer;
	public T GetComponent<T> () => gameObject.GetComponent<T> ();

	internal Component AttachTo (GameObject owner) {
		gameObject = owner;
		owner.components.Add (this);
		Call ("Awake");
		return this;
	}

	/// <summary>
	/// Only non-public instance methods are found, so a public Start, Update or Awake is never
	/// called, unlike Unity, which calls them whatever their access.
	/// </summary>
	internal void Call (string method) => GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke (this, null);
}

public class Transform : Component {
	public Vector3 position, eulerAngles;
	public Transform parent;
	/// <summary>
	/// The parent is ignored, unlike Unity, where localPosition is relative to the parent
	/// transform.
	/// </summary>
	public Vector3 localPosition { get => position; set => position = value; }
	public void Rotate (float x, float y, float z) => eulerAngles += new Vector3 (x, y, z);
}

public class Renderer { public Material material = new (); }
public class Material { public Color color; }
public class Collider2D : Component {}
public class BoxCollider2D : Collider2D { public Vector2 size; }

public class Animator : Component {
	public void Play (int hash) {}
	public static int StringToHash (string name) => name.GetHashCode ();
}

public class MonoBehaviour : Component {
	public void StartCoroutine (IEnumerator routine) => Resume (routine);

	internal static void Resume (IEnumerator routine) {
		if (routine.MoveNext ())
			GameObject.waiting.Add ((routine, Time.time + ((WaitForSeconds)routine.Current).seconds));
	}
}

public class WaitForSeconds (float seconds) { public float seconds = seconds; }
