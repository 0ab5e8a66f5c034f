// Stand-in for the Unity engine: objects, components and the calls that Unity makes to scripts.
// It renders nothing; it only runs the game's scripts as the engine would.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		public static implicit operator bool(Object o)
		{
			return !ReferenceEquals(o, null) && !o.destroyed;
		}

		// A destroyed object compares equal to null, as in Unity.
		public static bool operator ==(Object a, Object b)
		{
			return (!a && !b) || ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return this == other as Object;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		// The game destroys whole objects only.
		public static void Destroy(Object obj)
		{
			((GameObject)obj).Kill();
		}

		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? ((Component)obj).gameObject;
			go.keep = true;
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public sealed class GameObject : Object
	{
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		internal bool keep;
		private bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			all.Add(this);
		}

		public Transform transform { get; private set; }

		public bool activeSelf
		{
			get { return active; }
		}

		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy)
			{
				Propagate(!was);
			}
		}

		// Tells each component below that its object became active or inactive in the hierarchy.
		internal void Propagate(bool on)
		{
			if (Host.loading)
			{
				return;
			}
			foreach (Component component in components.ToArray())
			{
				component.OnActivation(on);
			}
			foreach (Transform child in transform.children.ToArray())
			{
				if (child.gameObject.activeSelf)
				{
					child.gameObject.Propagate(on);
				}
			}
		}

		/// <summary>
		/// Destroys at once, unlike Unity's Destroy, which waits until the end of the frame; if the
		/// object was active, OnDisable still runs first through SetActive(false).
		/// </summary>
		internal void Kill()
		{
			SetActive(false);
			if (transform.parent != null)
			{
				transform.parent.children.Remove(transform);
			}
			MarkDestroyed();
		}

		private void MarkDestroyed()
		{
			// No OnDestroy is sent to any script, unlike Unity.
			destroyed = true;
			all.Remove(this);
			foreach (Component component in components)
			{
				component.destroyed = true;
			}
			foreach (Transform child in transform.children)
			{
				child.gameObject.MarkDestroyed();
			}
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			if (activeInHierarchy && !Host.loading)
			{
				component.OnActivation(true);
			}
			return component;
		}

		public T GetComponent<T>() where T : class
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>() where T : class
		{
			return components.OfType<T>().ToArray();
		}

		// The object and its children, active ones only.
		public T[] GetComponentsInChildren<T>() where T : class
		{
			List<T> found = new List<T>();
			Collect(found);
			return found.ToArray();
		}

		public T GetComponentInChildren<T>() where T : class
		{
			return GetComponentsInChildren<T>().FirstOrDefault();
		}

		private void Collect<T>(List<T> found) where T : class
		{
			if (!activeInHierarchy)
			{
				return;
			}
			found.AddRange(components.OfType<T>());
			foreach (Transform child in transform.children)
			{
				child.gameObject.Collect(found);
			}
		}

		public void SendMessage(string methodName, object value = null)
		{
			if (!Receive(methodName, value))
			{
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}

		public void BroadcastMessage(string methodName, SendMessageOptions options)
		{
			bool received = false;
			foreach (GameObject go in GetComponentsInChildren<Transform>().Select(t => t.gameObject))
			{
				received |= go.Receive(methodName, null);
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
			{
				Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
			}
		}

		// Messages reach active objects only, and every behaviour on them, enabled or not.
		private bool Receive(string methodName, object value)
		{
			bool received = false;
			if (activeInHierarchy)
			{
				foreach (Behaviour behaviour in components.OfType<Behaviour>().ToArray())
				{
					received |= value == null ? behaviour.Call(methodName) : behaviour.Call(methodName, value);
				}
			}
			return received;
		}

		// Here Find also finds inactive objects, so that the host can reach every object by name.
		public static GameObject Find(string name)
		{
			return all.FirstOrDefault(go => go.name == name);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public override string name
		{
			get { return gameObject.name; }
		}

		public T GetComponent<T>() where T : class
		{
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInChildren<T>() where T : class
		{
			return gameObject.GetComponentInChildren<T>();
		}

		public T[] GetComponentsInChildren<T>() where T : class
		{
			return gameObject.GetComponentsInChildren<T>();
		}

		internal virtual void OnActivation(bool on)
		{
		}

		// The engine's own work each frame: audio and particles.
		internal virtual void Tick(float frameLength)
		{
		}
	}

	public sealed class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		private Transform parentTransform;

		public Vector3 localPosition;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				bool was = gameObject.activeInHierarchy;
				if (parentTransform != null)
				{
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if (value != null)
				{
					value.children.Add(this);
				}
				if (was != gameObject.activeInHierarchy)
				{
					gameObject.Propagate(!was);
				}
			}
		}

		public int childCount
		{
			get { return children.Count; }
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}
	}

	public class Behaviour : Component
	{
		private bool isEnabled = true;
		private bool awoken;
		internal bool started;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled != value)
				{
					isEnabled = value;
					if (awoken && gameObject.activeInHierarchy)
					{
						Call(value ? "OnEnable" : "OnDisable");
					}
				}
			}
		}

		internal bool Runs
		{
			get { return isEnabled && !destroyed && gameObject.activeInHierarchy; }
		}

		// Awake once, when the object first becomes active; then OnEnable or OnDisable.
		internal override void OnActivation(bool on)
		{
			if (destroyed || gameObject.activeInHierarchy != on)
			{
				return;
			}
			if (on && !awoken)
			{
				awoken = true;
				Call("Awake");
			}
			// Awake may have deactivated or destroyed its own object; then no OnEnable follows.
			if (isEnabled && awoken && !destroyed && gameObject.activeInHierarchy == on)
			{
				Call(on ? "OnEnable" : "OnDisable");
			}
		}

		// Calls a script's method by name, public or private, as Unity does; static ones too, here.
		internal bool Call(string methodName, params object[] args)
		{
			// A value is matched only against methods taking a parameter of its type, so unlike
			// Unity's SendMessage, which also calls a parameterless method of that name, such a
			// method is not called when a value is given.
			Type[] types = args.Select(a => a.GetType()).ToArray();
			for (Type type = GetType(); type != typeof(Behaviour); type = type.BaseType)
			{
				MethodInfo method = type.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Static
					| BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, types, null);
				if (method != null)
				{
					method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
					return true;
				}
			}
			return false;
		}
	}

	public class MonoBehaviour : Behaviour
	{
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		/// <summary>
		/// The type is ignored: unlike Unity, AddComponent does not add the required component, so
		/// each scene must add it itself.
		/// </summary>
		public RequireComponent(Type type)
		{
		}
	}
}
