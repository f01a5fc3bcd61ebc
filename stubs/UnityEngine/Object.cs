// Stand-in for the Unity engine's object model, which is not rebuilt here: objects, components,
// transforms and behaviours, with only the members the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static void Destroy(Object obj, float t = 0f)
		{
			Engine.Destroy(obj, t);
		}

		/// <summary>
		/// Copies a GameObject with its children and components, placed at position and woken at once.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Engine.Instantiate((GameObject) original, position, rotation);
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool destroyed;
		private bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			active = value;
			if (value)
			{
				Engine.Wake(this);
			}
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		/// <summary>
		/// A Transform subtype (RectTransform) takes the place of the object's transform.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			Transform newTransform = component as Transform;
			if (newTransform != null)
			{
				if (transform != null)
				{
					Transform old = transform;
					newTransform.SetParent(old.parent);
					old.SetParent(null);
					newTransform.localPosition = old.localPosition;
					components.Remove(old);
				}
				transform = newTransform;
				components.Insert(0, newTransform);
			}
			else
			{
				components.Add(component);
			}
			return component;
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public string tag
		{
			get { return gameObject.tag; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		/// <summary>
		/// This object first, then its children, depth first.
		/// </summary>
		public T GetComponentInChildren<T>()
		{
			T found = GetComponent<T>();
			foreach (Transform child in transform)
			{
				if (found != null)
				{
					break;
				}
				found = child.GetComponentInChildren<T>();
			}
			return found;
		}

		/// <summary>
		/// This object first, then its parents.
		/// </summary>
		public T GetComponentInParent<T>()
		{
			T found = GetComponent<T>();
			if (found == null && transform.parent != null)
			{
				found = transform.parent.GetComponentInParent<T>();
			}
			return found;
		}

		/// <summary>
		/// Called once a frame on the components of active objects, for engine-side work.
		/// </summary>
		internal virtual void Tick()
		{
		}
	}

	/// <summary>
	/// World position is the parent's world position plus localPosition; the parent's rotation and
	/// scale are not applied.
	/// </summary>
	public class Transform : Component, IEnumerable
	{
		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = Vector3.one;
		public Quaternion rotation { get; set; } = Quaternion.identity;
		internal readonly List<Transform> children = new List<Transform>();
		private Transform parentTransform;

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		/// <summary>
		/// Setting the parent keeps the world position.
		/// </summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				SetParent(value);
				position = world;
			}
		}

		internal void SetParent(Transform newParent)
		{
			if (parentTransform != null)
			{
				parentTransform.children.Remove(this);
			}
			parentTransform = newParent;
			if (newParent != null)
			{
				newParent.children.Add(this);
			}
		}

		public IEnumerator GetEnumerator()
		{
			return children.ToList().GetEnumerator();
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started;

		/// <summary>
		/// Runs the routine to its first yield at once; it ends with its object.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			Engine.StartCoroutine(this, routine);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.InvokeRepeating(this, methodName, time, repeatRate);
		}

		public void CancelInvoke(string methodName)
		{
			Engine.CancelInvoke(this, methodName);
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class ExecuteInEditMode : Attribute
	{
	}
}
