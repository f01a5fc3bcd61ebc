// Stand-in for the Unity engine's player loop, which is not rebuilt here: the host's side. The host
// registers each scene as code that creates its objects, loads a scene, sets the input and runs
// frames of a fixed 1/60 s step.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static readonly float STEP = 1f / 60f;
		private static readonly float EPSILON = 0.0001f;

		internal static long frame;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static string pendingLoad;
		/// <summary>
		/// Edit mode: only [ExecuteInEditMode] behaviours are updated.
		/// </summary>
		public static bool editMode;

		private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		private static bool building;
		private static List<Routine> routines = new List<Routine>();
		private static List<Routine> invokes = new List<Routine>();
		private static List<KeyValuePair<Object, float>> toDestroy = new List<KeyValuePair<Object, float>>();
		private static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
		private static List<Action> nextFrame = new List<Action>();
		private static Collider2D pressed;
		private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		private class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public string method;
			public float due, rate;
		}

		/// <summary>
		/// The objects of the loaded scene, in creation order.
		/// </summary>
		public static IEnumerable<GameObject> sceneObjects
		{
			get { return objects.ToList(); }
		}

		public static void AddScene(string name, Action build)
		{
			scenes[name] = build;
		}

		/// <summary>
		/// Destroys the old scene's objects, builds the new one, then wakes its active objects in
		/// creation order.
		/// </summary>
		public static void Load(string name)
		{
			pendingLoad = null;
			foreach (GameObject o in objects)
			{
				o.destroyed = true;
			}
			objects = new List<GameObject>();
			routines = new List<Routine>();
			invokes = new List<Routine>();
			toDestroy = new List<KeyValuePair<Object, float>>();
			touching = new HashSet<(Collider2D, Collider2D)>();
			pressed = null;
			Application.loadedLevelName = name;
			building = true;
			scenes[name]();
			building = false;
			foreach (GameObject o in objects.ToList())
			{
				WakeOwn(o);
			}
		}

		/// <summary>
		/// Takes an object and its children out of the scene: a template that is never found, woken
		/// or updated.
		/// </summary>
		public static void Prefab(GameObject root)
		{
			objects.Remove(root);
			foreach (Transform child in root.transform)
			{
				Prefab(child.gameObject);
			}
		}

		/// <summary>
		/// Runs the action in the next frame, after Start and before Update, as a UI event is.
		/// </summary>
		public static void RunNextFrame(Action action)
		{
			nextFrame.Add(action);
		}

		public static void SetKey(KeyCode key, bool held)
		{
			if (held)
			{
				Input.keysHeld.Add(key);
			}
			else
			{
				Input.keysHeld.Remove(key);
			}
		}

		public static void SetPointer(Vector2 screenPosition, bool held)
		{
			Input.mousePosition = screenPosition;
			Input.mouseHeld = held;
		}

		public static void RunFor(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds / STEP); i++)
			{
				RunFrame();
			}
		}

		public static void RunFrame()
		{
			frame++;
			if (editMode)
			{
				// Every edit-mode frame updates each active [ExecuteInEditMode] behaviour here,
				// while the Unity editor calls such Update methods only when something in the
				// scene changes.
				foreach (MonoBehaviour b in Behaviours().Where(b => b.GetType().IsDefined(typeof(ExecuteInEditMode), false)))
				{
					Send(b, "Update");
				}
				EndInput();
				return;
			}
			PointerMessages();
			List<MonoBehaviour> starting;
			while ((starting = Behaviours().Where(b => b.awoken && !b.started).ToList()).Count > 0)
			{
				foreach (MonoBehaviour b in starting)
				{
					b.started = true;
					Send(b, "Start");
				}
			}
			List<Action> actions = nextFrame;
			nextFrame = new List<Action>();
			foreach (Action action in actions)
			{
				try
				{
					action();
				}
				catch (Exception e)
				{
					Report(e);
				}
			}
			foreach (MonoBehaviour b in Behaviours().Where(b => b.started))
			{
				if (b.gameObject.activeInHierarchy)
				{
					Send(b, "Update");
				}
			}
			Triggers();
			RunRoutines();
			RunDestroys();
			if (pendingLoad != null)
			{
				Load(pendingLoad);
			}
			foreach (GameObject o in objects.Where(o => o.activeInHierarchy).ToList())
			{
				o.components.ForEach(c => c.Tick());
			}
			EndInput();
		}

		private static void EndInput()
		{
			Input.mouseWasHeld = Input.mouseHeld;
			Input.keysWereHeld.Clear();
			Input.keysWereHeld.UnionWith(Input.keysHeld);
		}

		private static IEnumerable<MonoBehaviour> Behaviours()
		{
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		}

		internal static IEnumerable<Collider2D> Colliders()
		{
			return objects.Where(o => o.activeInHierarchy && !o.destroyed).SelectMany(o => o.components.OfType<Collider2D>()).ToList();
		}

		/// <summary>
		/// OnMouseDown to the collider under the pointer (the lowest z where several are), and
		/// OnMouseUp to that same collider.
		/// </summary>
		private static void PointerMessages()
		{
			if (Input.GetMouseButtonDown(0) && Camera.main != null)
			{
				Vector2 point = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				// Only OnMouseDown and OnMouseUp are sent in this stub; Unity also sends
				// OnMouseDrag, OnMouseUpAsButton, OnMouseEnter, OnMouseOver and OnMouseExit.
				pressed = Colliders().Where(c => Math.Abs(point.x - c.centre.x) <= c.halfSize.x && Math.Abs(point.y - c.centre.y) <= c.halfSize.y)
					.OrderBy(c => c.transform.position.z).FirstOrDefault();
				SendAll(pressed, "OnMouseDown");
			}
			if (Input.GetMouseButtonUp(0) && pressed != null)
			{
				Collider2D released = pressed;
				pressed = null;
				SendAll(released, "OnMouseUp");
			}
		}

		/// <summary>
		/// OnTriggerEnter2D to both objects when two colliders begin to overlap.
		/// </summary>
		private static void Triggers()
		{
			List<Collider2D> colliders = Colliders().ToList();
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider2D a = colliders[i], b = colliders[j];
					// Any two overlapping colliders fire OnTriggerEnter2D here, with no check for
					// isTrigger or a Rigidbody2D as Unity requires, and OnTriggerStay2D and
					// OnTriggerExit2D are never sent.
					if (Math.Abs(a.centre.x - b.centre.x) < a.halfSize.x + b.halfSize.x && Math.Abs(a.centre.y - b.centre.y) < a.halfSize.y + b.halfSize.y)
					{
						now.Add((a, b));
						if (!touching.Contains((a, b)))
						{
							SendAll(a, "OnTriggerEnter2D", b);
							SendAll(b, "OnTriggerEnter2D", a);
						}
					}
				}
			}
			touching = now;
		}

		private static void RunRoutines()
		{
			foreach (Routine r in routines.ToList())
			{
				if (Time.time + EPSILON < r.due)
				{
					continue;
				}
				routines.Remove(r);
				if (!r.owner.gameObject.destroyed && r.owner.gameObject.activeInHierarchy)
				{
					StartCoroutine(r.owner, r.body);
				}
			}
			foreach (Routine r in invokes.ToList())
			{
				if (Time.time + EPSILON >= r.due && invokes.Contains(r) && !r.owner.gameObject.destroyed)
				{
					r.due += r.rate;
					Send(r.owner, r.method);
				}
			}
		}

		private static void RunDestroys()
		{
			foreach (KeyValuePair<Object, float> d in toDestroy.Where(d => Time.time + EPSILON >= d.Value).ToList())
			{
				toDestroy.Remove(d);
				GameObject o = d.Key as GameObject;
				if (o != null)
				{
					DestroyNow(o);
				}
				else
				{
					((Component) d.Key).gameObject.components.Remove((Component) d.Key);
				}
			}
		}

		private static void DestroyNow(GameObject o)
		{
			foreach (Transform child in o.transform)
			{
				DestroyNow(child.gameObject);
			}
			o.destroyed = true;
			o.transform.SetParent(null);
			objects.Remove(o);
			routines.RemoveAll(r => r.owner.gameObject == o);
			invokes.RemoveAll(r => r.owner.gameObject == o);
		}

		internal static void Destroy(Object obj, float t)
		{
			toDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		/// <summary>
		/// Awake on each behaviour of an active object, once; children follow.
		/// </summary>
		internal static void Wake(GameObject o)
		{
			if (building || !objects.Contains(o) || !o.activeInHierarchy)
			{
				return;
			}
			WakeOwn(o);
			foreach (Transform child in o.transform)
			{
				Wake(child.gameObject);
			}
		}

		private static void WakeOwn(GameObject o)
		{
			foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().ToList())
			{
				if (!b.awoken && o.activeInHierarchy)
				{
					b.awoken = true;
					Send(b, "Awake");
				}
			}
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			bool more;
			try
			{
				more = body.MoveNext();
			}
			catch (Exception e)
			{
				Report(e);
				return;
			}
			if (more)
			{
				// Any yielded value other than WaitForSeconds only waits one step here, unlike
				// Unity, where yielding a nested coroutine waits until it finishes.
				WaitForSeconds wait = body.Current as WaitForSeconds;
				routines.Add(new Routine { owner = owner, body = body, due = Time.time + (wait == null ? STEP : wait.seconds) });
			}
		}

		internal static void InvokeRepeating(MonoBehaviour owner, string method, float time, float rate)
		{
			invokes.Add(new Routine { owner = owner, method = method, due = Time.time + time, rate = rate });
		}

		internal static void CancelInvoke(MonoBehaviour owner, string method)
		{
			invokes.RemoveAll(r => r.owner == owner && r.method == method);
		}

		/// <summary>
		/// Copies the object and its children; each component's fields are copied, and references
		/// into the original point into the copy.
		/// </summary>
		internal static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject copy = Copy(original, map);
			foreach (KeyValuePair<object, object> pair in map.Where(p => p.Key is Component))
			{
				for (Type t = pair.Key.GetType(); t != typeof(MonoBehaviour) && t != typeof(Component) && t != typeof(Transform); t = t.BaseType)
				{
					// Private fields are copied too, unlike Unity's Instantiate, which copies only
					// serialized fields and leaves other private fields at their initial values.
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						f.SetValue(pair.Value, Remap(f.GetValue(pair.Key), map));
					}
				}
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Wake(copy);
			return copy;
		}

		private static GameObject Copy(GameObject original, Dictionary<object, object> map)
		{
			// Every child copy also gets (Clone) appended to its name, whereas Unity renames only
			// the root of the copy.
			GameObject copy = new GameObject(original.name + "(Clone)");
			copy.tag = original.tag;
			copy.SetActive(original.activeSelf);
			map[original] = copy;
			foreach (Component c in original.components)
			{
				Component made;
				if (c == original.transform)
				{
					made = c is RectTransform ? copy.AddComponent<RectTransform>() : copy.transform;
				}
				else
				{
					made = (Component) Activator.CreateInstance(c.GetType(), true);
					made.gameObject = copy;
					copy.components.Add(made);
				}
				map[c] = made;
			}
			copy.transform.localScale = original.transform.localScale;
			foreach (Transform child in original.transform)
			{
				GameObject childCopy = Copy(child.gameObject, map);
				childCopy.transform.SetParent(copy.transform);
				childCopy.transform.localPosition = child.localPosition;
				childCopy.transform.rotation = child.rotation;
			}
			return copy;
		}

		private static object Remap(object value, Dictionary<object, object> map)
		{
			Array array = value as Array;
			if (array != null && typeof(Object).IsAssignableFrom(array.GetType().GetElementType()))
			{
				Array copied = (Array) array.Clone();
				for (int i = 0; i < array.Length; i++)
				{
					copied.SetValue(Remap(array.GetValue(i), map), i);
				}
				return copied;
			}
			object mapped;
			return value != null && map.TryGetValue(value, out mapped) ? mapped : value;
		}

		private static void SendAll(Collider2D target, string message, params object[] args)
		{
			if (target != null)
			{
				foreach (MonoBehaviour b in target.gameObject.components.OfType<MonoBehaviour>().ToList())
				{
					Send(b, message, args);
				}
			}
		}

		/// <summary>
		/// Calls the named method, private ones too, if the behaviour has it; an exception is printed
		/// and play goes on, as in the engine.
		/// </summary>
		internal static void Send(MonoBehaviour target, string message, params object[] args)
		{
			MethodInfo method;
			(Type, string) key = (target.GetType(), message);
			if (!methods.TryGetValue(key, out method))
			{
				for (Type t = target.GetType(); method == null && t != null; t = t.BaseType)
				{
					method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == message && m.GetParameters().Length == args.Length);
				}
				methods[key] = method;
			}
			if (method == null)
			{
				return;
			}
			try
			{
				method.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Report(e.InnerException);
			}
		}

		private static void Report(Exception e)
		{
			Console.WriteLine("Exception: " + e.GetType().Name + ": " + e.Message + e.StackTrace);
		}
	}
}
