// Stand-in for the Unity engine (namespace UnityEngine), written from what src/ and the start call.
// Engine, at the bottom, is the engine's part: it loads scenes, calls Start and Update, runs
// coroutines and sends trigger events, one frame a call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	/// <summary>
	/// Runs the engine's part of a frame in Engine.Step: it loads a requested scene by calling its
	/// builder, calls Start once and then Update, resumes due coroutines, sends trigger enters for
	/// new overlaps and removes destroyed objects. GameObjects register in Engine.Objects when
	/// created, unless they are prefabs.
	/// </summary>
	public class Object {
		public string name;
		public static void Destroy(Object obj) {
			if (obj is GameObject g) {
				// Destroying a component does nothing in this stub, unlike Unity, which removes
				// the component; a GameObject is only marked here and removed at the end of the
				// frame.
				g.destroyed = true;
			}
		}
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) {
			GameObject copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Component c in original.components) {
				// Components are copied shallowly with MemberwiseClone, so reference fields still
				// point to the original's objects, whereas Unity remaps references inside the
				// copied prefab.
				copy.components.Add(c.CopyTo(copy));
			}
			return copy;
		}
		public static void DontDestroyOnLoad(Object target) {
			((target as Component)?.gameObject ?? (GameObject)target).kept = true;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		internal Component CopyTo(GameObject owner) {
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			return copy;
		}
	}

	public class MonoBehaviour : Component {
		internal bool hasStarted;
		public void StartCoroutine(IEnumerator routine) {
			Engine.Resume(this, routine);
		}
		internal void Send(string message, params object[] args) {
			GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public readonly Transform transform = new Transform();
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true, destroyed, kept;
		// A prefab stays out of the scene until Instantiate copies it in.
		public GameObject(string name, bool prefab = false) {
			this.name = name;
			transform.gameObject = this;
			if (!prefab) {
				Engine.Objects.Add(this);
			}
		}
		public bool activeSelf => active;
		public void SetActive(bool value) {
			active = value;
		}
		public static GameObject Find(string name) => Engine.Objects.FirstOrDefault(g => g.active && !g.destroyed && g.name == name);
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T AddComponent<T>() where T : Component, new() {
			T c = new T { gameObject = this };
			components.Add(c);
			return c;
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		// Moves along the object's own axes, turned by its z rotation.
		public void Translate(Vector3 v) {
			double a = rotation.z * Math.PI / 180;
			position = position + new Vector3((float)(v.x * Math.Cos(a) - v.y * Math.Sin(a)), (float)(v.x * Math.Sin(a) + v.y * Math.Cos(a)), v.z);
		}
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
		public static Vector3 left => new Vector3(-1, 0, 0);
		public static Vector3 right => new Vector3(1, 0, 0);
		public static Vector3 operator *(Vector3 v, float f) => new Vector3(v.x * f, v.y * f, v.z * f);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
	}

	// A 2D game turns only about z, so z holds that angle in degrees.
	public struct Quaternion {
		public float z;
		public static Quaternion identity => new Quaternion();
		public static Quaternion Euler(float x, float y, float z) => new Quaternion { z = z };
	}

	public static class Time {
		public static float deltaTime;
	}

	public static class Random {
		static readonly System.Random random = new System.Random();
		public static int Range(int min, int max) => random.Next(min, max);
		public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
	}

	// Kept in memory for the life of the process.
	public static class PlayerPrefs {
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key, int defaultValue = 0) => ints.TryGetValue(key, out int v) ? v : defaultValue;
		public static void SetInt(string key, int value) {
			ints[key] = value;
		}
		public static bool HasKey(string key) => ints.ContainsKey(key);
		public static void DeleteAll() {
			ints.Clear();
		}
	}

	public class AudioSource : Component {
		public void Play() {
			Console.WriteLine("sound: " + gameObject.name);
		}
	}
	public class Collider2D : Component { }
	public class Renderer : Component { }
	public class Canvas : Component { }
	public class SerializeField : Attribute { }

	public class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}
	public class WaitForEndOfFrame { }
	public class AsyncOperation {
		public bool isDone { get; internal set; }
	}

	public static class Engine {
		public static readonly List<GameObject> Objects = new List<GameObject>();
		public static int scene { get; private set; } = -1;
		static Action[] builders;
		static readonly List<(MonoBehaviour owner, IEnumerator routine, double time, int frame)> coroutines = new List<(MonoBehaviour, IEnumerator, double, int)>();
		static HashSet<(GameObject, GameObject)> touching = new HashSet<(GameObject, GameObject)>();
		static int frame;
		static double now;
		internal static (int scene, AsyncOperation operation)? loading;

		// Forgets every object, then asks for scene 0; builder n builds the scene of build index n.
		public static void Begin(params Action[] sceneBuilders) {
			Objects.Clear();
			coroutines.Clear();
			touching.Clear();
			builders = sceneBuilders;
			scene = -1;
			loading = (0, new AsyncOperation());
		}

		// Runs a coroutine up to its next yield and books its resumption.
		internal static void Resume(MonoBehaviour owner, IEnumerator routine) {
			if (routine.MoveNext()) {
				coroutines.Add(routine.Current is WaitForSeconds w ? (owner, routine, now + w.seconds, 0) : (owner, routine, 0, frame + 1));
			}
		}

		// One frame: loads the scene asked for, calls Start once and then Update on the behaviours of
		// active objects, resumes the coroutines that are due, sends the trigger events of the pairs that
		// begin to overlap, and drops what was destroyed.
		public static void Step(float seconds) {
			Time.deltaTime = seconds;
			now += seconds;
			frame++;
			if (loading is (int next, AsyncOperation operation)) {
				loading = null;
				Objects.ForEach(g => g.destroyed |= !g.kept);
				Clean();
				scene = next;
				builders[next]();
				operation.isDone = true;
			}
			foreach (MonoBehaviour b in Behaviours().Where(b => !b.hasStarted)) {
				b.hasStarted = true;
				b.Send("Start");
			}
			foreach (MonoBehaviour b in Behaviours().Where(b => b.hasStarted)) {
				b.Send("Update");
			}
			foreach (var c in coroutines.ToList()) {
				if (!c.owner.gameObject.destroyed && now + 1e-6 >= c.time && frame >= c.frame) {
					coroutines.Remove(c);
					Resume(c.owner, c.routine);
				}
			}
			List<GameObject> bodies = Objects.Where(g => g.active && !g.destroyed && g.GetComponent<Collider2D>() != null).ToList();
			HashSet<(GameObject, GameObject)> overlapping = new HashSet<(GameObject, GameObject)>();
			for (int i = 0; i < bodies.Count; i++) {
				for (int j = i + 1; j < bodies.Count; j++) {
					GameObject a = bodies[i], b = bodies[j];
					// Overlap means centres closer than 1 on both x and y, whatever the collider,
					// and needs no Rigidbody2D or isTrigger, unlike Unity, which tests collider
					// shapes.
					if (Math.Abs(a.transform.position.x - b.transform.position.x) < 1 && Math.Abs(a.transform.position.y - b.transform.position.y) < 1) {
						overlapping.Add((a, b));
						if (!touching.Contains((a, b))) {
							Trigger(a, b);
							Trigger(b, a);
						}
					}
				}
			}
			touching = overlapping;
			Clean();
		}

		static List<MonoBehaviour> Behaviours() => Objects.Where(g => g.active && !g.destroyed).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

		static void Trigger(GameObject target, GameObject other) {
			foreach (MonoBehaviour b in target.components.OfType<MonoBehaviour>()) {
				b.Send("OnTriggerEnter2D", other.GetComponent<Collider2D>());
			}
		}

		static void Clean() {
			Objects.RemoveAll(g => g.destroyed);
			coroutines.RemoveAll(c => c.owner.gameObject.destroyed);
		}
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) {
			AsyncOperation operation = new AsyncOperation();
			Engine.loading = (sceneBuildIndex, operation);
			return operation;
		}
	}
}
