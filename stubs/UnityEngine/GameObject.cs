// Stand-in for the Unity engine: the hierarchy of objects and components, the scripts' messages
// and the frame loop that sends them. No drawing and no sound.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
	}

	public class GameObject : Object {
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal static IEnumerable<GameObject> roots => all.Where(g => g.transform.parent == null);
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public int layer;
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; private set; }

		public GameObject(string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			all.Add(this);
		}

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		/// <summary>
		/// Deactivating sends no OnDisable in this stub, unlike Unity, which calls it on each
		/// enabled script that goes inactive.
		/// </summary>
		public void SetActive(bool value) {
			bool was = activeInHierarchy;
			activeSelf = value;
			if (!was && activeInHierarchy) Enable();
		}

		// Awake the first time, then OnEnable, on each script that has just become active
		void Enable() {
			foreach (var c in components.ToArray()) (c as MonoBehaviour)?.Enable();
			foreach (Transform child in transform) if (child.gameObject.activeSelf) child.gameObject.Enable();
		}

		public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

		public T[] GetComponents<T>() where T : class => components.OfType<T>().ToArray();

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type) {
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			if (c is Transform t) {	// a RectTransform takes the place of the Transform
				t.localPosition = transform.localPosition;
				t.parent = transform.parent;
				foreach (Transform child in transform.children.ToArray()) child.parent = t;
				transform.parent = null;
				components[0] = transform = t;
				return t;
			}
			components.Add(c);
			if (c is MonoBehaviour b && activeInHierarchy) b.Enable();
			return c;
		}

		// "a/b/c" is a path from a root object; only objects active in the hierarchy are found
		public static GameObject Find(string path) {
			IEnumerable<Transform> level = roots.Select(g => g.transform);
			GameObject found = null;
			foreach (var part in path.Split('/')) {
				found = level.FirstOrDefault(t => t.name == part && t.gameObject.activeSelf)?.gameObject;
				if (found == null) return null;
				level = found.transform.children;
			}
			return found;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public new string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
	}

	public enum Space { World, Self }

	// positions and angles add up through the parents; angles are plain angles in [0, 360)
	public class Transform : Component, IEnumerable {
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		Vector3 localAngles;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent {
			get => parentTransform;
			set {
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();

		public Vector3 position {
			// Unity also applies the parent's rotation and scale to a child's position; here it is
			// a plain sum.
			get => parent == null ? localPosition : parent.position + localPosition;
			set => localPosition = parent == null ? value : value - parent.position;
		}

		public Vector3 localEulerAngles {
			get => localAngles;
			set => localAngles = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z));
		}

		public Vector3 eulerAngles {
			// Unity composes the parent's rotation with the child's instead of adding angles per
			// axis.
			get => parent == null ? localAngles : new Vector3(Wrap(parent.eulerAngles.x + localAngles.x), Wrap(parent.eulerAngles.y + localAngles.y), Wrap(parent.eulerAngles.z + localAngles.z));
			set => localEulerAngles = parent == null ? value : value - parent.eulerAngles;
		}

		// the game only ever sets Quaternion.identity, which clears the angles
		public Quaternion rotation {
			set => eulerAngles = Vector3.zero;
		}

		// the y axis turned by z, then x, then y
		public Vector3 up {
			get {
				Vector3 a = eulerAngles * (Mathf.PI / 180f);
				float x = -Mathf.Sin(a.z), y = Mathf.Cos(a.z) * Mathf.Cos(a.x), z = Mathf.Cos(a.z) * Mathf.Sin(a.x);
				return new Vector3(x * Mathf.Cos(a.y) + z * Mathf.Sin(a.y), y, z * Mathf.Cos(a.y) - x * Mathf.Sin(a.y));
			}
		}

		/// <summary>
		/// relativeTo is ignored and the angles are added per axis; Unity turns the object about
		/// its local or the world axes.
		/// </summary>
		public void Rotate(float x, float y, float z, Space relativeTo = Space.Self) {
			localEulerAngles = localAngles + new Vector3(x, y, z);
		}

		public void Rotate(Vector3 angles) => Rotate(angles.x, angles.y, angles.z);

		static float Wrap(float angle) => ((angle % 360f) + 360f) % 360f;
	}

	public class RectTransform : Transform {
		public Vector2 anchoredPosition;
		public Vector2 sizeDelta;
	}

	public class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class MonoBehaviour : Component {
		internal static readonly List<MonoBehaviour> all = new List<MonoBehaviour>();
		static readonly List<(MonoBehaviour target, string method, float due, int frame)> invokes = new List<(MonoBehaviour, string, float, int)>();
		static readonly List<(MonoBehaviour owner, IEnumerator routine, float due, int frame)> coroutines = new List<(MonoBehaviour, IEnumerator, float, int)>();
		bool awoken, started;
		public bool useGUILayout = true;

		public MonoBehaviour() { all.Add(this); }

		internal void Enable() {
			if (!awoken) {
				awoken = true;
				Send("Awake");
			}
			Send("OnEnable");
		}

		// calls a message by name, private ones too; like Unity, an exception is printed and the frame goes on
		public void Send(string message, params object[] args) {
			var method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null) return;
			try {
				method.Invoke(this, method.GetParameters().Length == 0 ? null : args);
			} catch (TargetInvocationException e) {
				Console.Error.WriteLine(e.InnerException);
			}
		}

		public void Invoke(string methodName, float time) => invokes.Add((this, methodName, Time.timeSinceLevelLoad + time, Time.frameCount));

		public void CancelInvoke(string methodName) => invokes.RemoveAll(i => i.target == this && i.method == methodName);

		/// <summary>
		/// Returns nothing, unlike Unity's StartCoroutine, which returns a Coroutine.
		/// </summary>
		public void StartCoroutine(IEnumerator routine) => Resume(this, routine);

		public void StopAllCoroutines() => coroutines.RemoveAll(c => c.owner == this);

		static void Resume(MonoBehaviour owner, IEnumerator routine) {
			try {
				if (routine.MoveNext()) coroutines.Add((owner, routine, Time.timeSinceLevelLoad + ((routine.Current as WaitForSeconds)?.seconds ?? 0), Time.frameCount));
			} catch (Exception e) {
				Console.Error.WriteLine(e);
			}
		}

		// one frame: Start where due, FixedUpdate and physics while time runs, Update, then coroutines and Invokes
		internal static void RunFrame() {
			var active = all.Where(b => b.gameObject.activeInHierarchy).ToList();
			foreach (var b in active) {
				if (!b.started && b.gameObject.activeInHierarchy) {
					b.started = true;
					b.Send("Start");
				}
			}
			if (Time.timeScale > 0) {
				foreach (var b in active) if (b.gameObject.activeInHierarchy) b.Send("FixedUpdate");
				Physics.Step(Time.deltaTime);
			}
			foreach (var b in active) if (b.gameObject.activeInHierarchy) b.Send("Update");
			coroutines.RemoveAll(c => !c.owner.gameObject.activeInHierarchy);
			foreach (var c in coroutines.Where(c => c.frame < Time.frameCount && c.due <= Time.timeSinceLevelLoad).ToList()) {
				coroutines.Remove(c);
				Resume(c.owner, c.routine);
			}
			foreach (var i in invokes.Where(i => i.frame < Time.frameCount && i.due <= Time.timeSinceLevelLoad).ToList()) {
				if (invokes.Remove(i)) i.target.Send(i.method);
			}
		}
	}

	// what the start calls to run the scene
	public static class Engine {
		public static IEnumerable<GameObject> roots => GameObject.roots.ToList();

		public static void RunFrame(float step) {
			Time.frameCount++;
			Time.deltaTime = step * Time.timeScale;
			Time.timeSinceLevelLoad += Time.deltaTime;
			Time.realtimeSinceStartup += step;
			MonoBehaviour.RunFrame();
		}
	}
}
