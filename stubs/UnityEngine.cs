// Stand-in for the Unity engine (UnityEngine and UnityEngine.UI): only the members the game's scripts
// call, and the player loop that runs the frames, the coroutines and the scene loads for the host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		// The first component of the type on an active object.
		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject gameObject in PlayerLoop.objects)
				if (gameObject.activeSelf)
					foreach (Component part in gameObject.components)
						if (type.IsInstanceOfType(part)) return part;
			return null;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }
		public GameObject gameObject => this;

		public GameObject(string name)
		{
			this.name = name;
			PlayerLoop.objects.Add(this);
			transform = AddComponent<Transform>();
		}

		public void SetActive(bool value) { activeSelf = value; }

		public T GetComponent<T>() where T : Component
		{
			return components.Find(part => part is T) as T;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T part = new T();
			part.gameObject = this;
			components.Add(part);
			return part;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		public void StartCoroutine(IEnumerator routine) { PlayerLoop.Run(routine); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator *(Vector3 v, float d) { return new Vector3(v.x * d, v.y * d, v.z * d); }
	}

	public class Transform : Component
	{
		/// <summary>
		/// Position is a plain field: moving a parent leaves its children where they are, unlike
		/// Unity, where children move with the parent.
		/// </summary>
		public Vector3 position, eulerAngles;
		public Transform parent;

		public Transform FindChild(string name)
		{
			foreach (GameObject child in PlayerLoop.objects)
				if (child.transform.parent == this && child.name == name) return child.transform;
			return null;
		}

		/// <summary>
		/// The angles add straight onto eulerAngles without wrapping, unlike Unity, which keeps
		/// them within 0 to 360.
		/// </summary>
		public void Rotate(float x, float y, float z) { eulerAngles = new Vector3(eulerAngles.x + x, eulerAngles.y + y, eulerAngles.z + z); }
		public void Rotate(Vector3 angles) { Rotate(angles.x, angles.y, angles.z); }

		public void LookAt(Vector3 target)
		{
			double x = target.x - position.x, y = target.y - position.y, z = target.z - position.z;
			eulerAngles = new Vector3((float)(-Math.Atan2(y, Math.Sqrt(x * x + z * z)) * 180 / Math.PI), (float)(Math.Atan2(x, z) * 180 / Math.PI), 0);
		}

		// Turns the position round the axis through the point (Rodrigues' rotation), and the rotation with it.
		public void RotateAround(Vector3 point, Vector3 axis, float degrees)
		{
			double length = Math.Sqrt(axis.x * axis.x + axis.y * axis.y + axis.z * axis.z), angle = degrees * Math.PI / 180;
			double kx = axis.x / length, ky = axis.y / length, kz = axis.z / length, c = Math.Cos(angle), s = Math.Sin(angle);
			double x = position.x - point.x, y = position.y - point.y, z = position.z - point.z;
			double d = (kx * x + ky * y + kz * z) * (1 - c);
			position = new Vector3((float)(point.x + x * c + (ky * z - kz * y) * s + kx * d),
				(float)(point.y + y * c + (kz * x - kx * z) * s + ky * d),
				(float)(point.z + z * c + (kx * y - ky * x) * s + kz * d));
			Rotate(axis * (float)(degrees / length));
		}
	}

	public class Collider : Component { }

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		/// <summary>
		/// Prints the clip's name and ignores the volume instead of playing sound.
		/// </summary>
		public void PlayOneShot(AudioClip clip, float volumeScale) { Console.WriteLine("sound: " + clip.name); }
	}

	public class Canvas : Behaviour { }

	public class HideInInspector : Attribute { }

	public enum RuntimePlatform { Android }

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> values = new Dictionary<string, int>();
		public static int GetInt(string key) { return values.TryGetValue(key, out int value) ? value : 0; }
		/// <summary>
		/// Values live only in memory for the process, unlike Unity, which keeps them between runs.
		/// </summary>
		public static void SetInt(string key, int value) { values[key] = value; }
	}

	public static class Application
	{
		/// <summary>
		/// Always Android and never the editor, whatever machine runs it.
		/// </summary>
		public static RuntimePlatform platform => RuntimePlatform.Android;
		public static bool isEditor => false;
		public static int loadedLevel { get; internal set; }

		public static void LoadLevel(string name) { LoadLevel(Array.IndexOf(PlayerLoop.scenes, name)); }

		public static void LoadLevel(int index)
		{
			Console.WriteLine("load: " + PlayerLoop.scenes[index]);
			PlayerLoop.next = index;
		}

		/// <summary>
		/// Prints the address instead of opening it.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("open: " + url); }
	}

	// The player loop: what Unity's player does each frame, and the scene loads, for the host.
	public static class PlayerLoop
	{
		public static string[] scenes = { };
		public static Action<string> build;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static int next = -1;
		static readonly List<KeyValuePair<IEnumerator, double>> routines = new List<KeyValuePair<IEnumerator, double>>();
		static double clock;

		// One frame of the given seconds: Start once, then Update, on the scripts of active objects, then
		// the coroutines whose wait is over in scaled game time; answers whether a scene was loaded at its end.
		public static bool Frame(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			clock += Time.deltaTime;
			foreach (MonoBehaviour script in Scripts())
				if (!script.started)
				{
					script.started = true;
					Call(script, "Start");
				}
			foreach (MonoBehaviour script in Scripts())
				if (script.started) Call(script, "Update");
			foreach (KeyValuePair<IEnumerator, double> routine in routines.ToArray())
				if (clock >= routine.Value - 1e-6)
				{
					routines.Remove(routine);
					Run(routine.Key);
				}
			if (next < 0) return false;
			objects.Clear();
			routines.Clear();
			Application.loadedLevel = next;
			next = -1;
			build(scenes[Application.loadedLevel]);
			return true;
		}

		// The physics reports body touching other's collider, as it does for two active objects while the game runs.
		public static void Touch(GameObject body, GameObject other)
		{
			Collider collider = other?.GetComponent<Collider>();
			if (collider == null || !body.activeSelf || !other.activeSelf || Time.timeScale == 0) return;
			foreach (Component part in body.components.ToArray())
				if (part is MonoBehaviour script) Call(script, "OnTriggerEnter", collider);
		}

		// Runs the coroutine to its next yield, and keeps it until its wait is over.
		internal static void Run(IEnumerator routine)
		{
			if (routine.MoveNext())
				routines.Add(new KeyValuePair<IEnumerator, double>(routine, clock + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
		}

		static IEnumerable<MonoBehaviour> Scripts()
		{
			foreach (GameObject gameObject in objects.ToArray())
				foreach (Component part in gameObject.components.ToArray())
					if (part is MonoBehaviour script && script.enabled && gameObject.activeSelf) yield return script;
		}

		static void Call(MonoBehaviour script, string name, params object[] arguments)
		{
			MethodInfo method = script.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			method?.Invoke(script, arguments);
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : Component
	{
		float fill = 1;
		public float fillAmount { get { return fill; } set { fill = Math.Clamp(value, 0, 1); } }
	}

	public class Text : Component
	{
		public string text = "";
	}
}
