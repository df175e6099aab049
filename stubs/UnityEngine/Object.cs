// Stand-in for the Unity engine, written from this project's callers: Object, Component,
// Behaviour, MonoBehaviour and GameObject, with the messages and coroutines the scripts use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName = string.Empty;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static void Destroy(Object obj)
		{
			Engine.Destroy(obj);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject can be copied here; any other Object throws InvalidCastException,
			// whereas Unity also clones a component and returns the copy's matching component.
			return Engine.Instantiate((GameObject)original, position, rotation);
		}

		/// <summary>
		/// A destroyed object compares equal to null, as in Unity.
		/// </summary>
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.destroyed;
			bool bNull = ReferenceEquals(b, null) || b.destroyed;
			if (aNull || bNull)
				return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return other is Object o ? this == o : other == null && destroyed;
		}

		public override int GetHashCode()
		{
			return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
		}

		public override string ToString()
		{
			return name + " (" + GetType().Name + ")";
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Collider collider { get { return gameObject.collider; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() where T : class
		{
			return gameObject.GetComponent<T>();
		}

		/// <summary>
		/// Engine-side setup when the component wakes in the scene (a particle system that plays
		/// on awake starts here).
		/// </summary>
		internal virtual void EngineAwake()
		{
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		/// <summary>
		/// A plain flag in this stub; Unity also calls OnEnable or OnDisable when the value
		/// changes.
		/// </summary>
		public bool enabled { get { return isEnabled; } set { isEnabled = value; } }
	}

	public class Coroutine
	{
		internal IEnumerator routine;
		internal string methodName;
		internal float resumeTime;
		internal int resumeFrame;
		internal bool finished;
	}

	public class MonoBehaviour : Behaviour
	{
		internal readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal bool awoken;
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Engine.StartCoroutine(this, routine, null);
		}

		public Coroutine StartCoroutine(string methodName)
		{
			MethodInfo method = Engine.FindMethod(GetType(), methodName);
			// There is no check that the object is active, while Unity refuses to start a
			// coroutine on an inactive object and logs an error.
			return Engine.StartCoroutine(this, (IEnumerator)method.Invoke(this, null), methodName);
		}

		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine coroutine in coroutines)
				if (coroutine.methodName == methodName)
					coroutine.finished = true;
			coroutines.RemoveAll(c => c.finished);
		}
	}

	public enum SendMessageOptions
	{
		RequireReceiver,
		DontRequireReceiver,
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool isPrefab;
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Engine.Register(this);
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get; private set; }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// In the scene: not destroyed and not part of a prefab.
		/// </summary>
		internal bool inScene { get { return !destroyed && !transform.root.gameObject.isPrefab; } }

		public void SetActive(bool value)
		{
			// Only the flag changes here; Unity also sends OnEnable or OnDisable to the scripts
			// and runs Awake on first activation.
			active = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			Attach(component);
			// Awake runs here even on an inactive object, while Unity holds Awake back until the
			// object first becomes active.
			if (inScene)
				Engine.Awake(component);
			return component;
		}

		internal void Attach(Component component)
		{
			component.gameObject = this;
			components.Add(component);
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component component in components)
				if (component is T found && !component.destroyed)
					return found;
			return null;
		}

		public T[] GetComponents<T>() where T : class
		{
			List<T> found = new List<T>();
			foreach (Component component in components)
				if (component is T match && !component.destroyed)
					found.Add(match);
			return found.ToArray();
		}

		/// <summary>
		/// Finds an active object of the scene by name.
		/// </summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject gameObject in Engine.Objects())
				if (gameObject.name == name && gameObject.activeInHierarchy)
					return gameObject;
			return null;
		}

		public void SendMessage(string methodName)
		{
			SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			SendMessage(methodName, null, options);
		}

		/// <summary>
		/// Calls the method of that name, public or not, on every script of this object.
		/// </summary>
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (Component component in components.ToArray())
			{
				if (!(component is MonoBehaviour) || component.destroyed)
					continue;
				MethodInfo method = Engine.FindMethod(component.GetType(), methodName);
				if (method == null)
					continue;
				received = true;
				Engine.Call(component, method, value);
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
	}
}
