// Stand-in for the Unity engine, written from this project's callers: the player loop that the
// host drives a frame at a time. It wakes and starts scripts, calls Update, coroutines and
// LateUpdate, reports collider contacts, destroys at the end of the frame and copies prefabs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		static List<GameObject> objects = new List<GameObject>();
		static List<Object> pendingDestroy = new List<Object>();
		static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>Where Debug writes.</summary>
		public static TextWriter Output = Console.Out;
		/// <summary>Errors logged, and exceptions thrown by scripts, since the last Reset.</summary>
		public static readonly List<string> Errors = new List<string>();
		/// <summary>The scene that Application.LoadLevelAsync asked for, or null.</summary>
		public static string SceneToLoad;

		/// <summary>
		/// Destroys every object, prefabs too, and starts time, input and Random over.
		/// </summary>
		public static void Reset()
		{
			foreach (GameObject gameObject in objects)
				MarkDestroyed(gameObject);
			objects = new List<GameObject>();
			pendingDestroy = new List<Object>();
			contacts = new HashSet<(Collider, Collider)>();
			Errors.Clear();
			SceneToLoad = null;
			Time.frameCount = 0;
			Time.elapsed = 0;
			Time.captureFramerate = 60;
			Input.Hold(new KeyCode[0]);
			Input.BeginFrame();
			Random.generator = new System.Random(1);
		}

		/// <summary>
		/// Destroys the scene's objects, as loading another scene does; prefabs are left alone.
		/// </summary>
		public static void ClearScene()
		{
			foreach (GameObject gameObject in objects.ToArray())
				if (gameObject.inScene && gameObject.transform.parent == null)
					DestroyNow(gameObject);
			contacts.Clear();
			SceneToLoad = null;
		}

		/// <summary>
		/// A GameObject kept out of the scene: not updated, not found, only copied by Instantiate.
		/// </summary>
		public static GameObject NewPrefab(string name)
		{
			GameObject prefab = new GameObject(name);
			prefab.isPrefab = true;
			return prefab;
		}

		internal static void Register(GameObject gameObject)
		{
			objects.Add(gameObject);
		}

		/// <summary>The scene's objects, active or not.</summary>
		public static List<GameObject> Objects()
		{
			return objects.FindAll(o => o.inScene);
		}

		internal static void Awake(Component component)
		{
			component.EngineAwake();
			MonoBehaviour script = component as MonoBehaviour;
			if (script == null || script.awoken)
				return;
			script.awoken = true;
			Send(script, "Awake", null);
		}

		internal static void Destroy(Object obj)
		{
			if (!ReferenceEquals(obj, null) && !pendingDestroy.Contains(obj))
				pendingDestroy.Add(obj);
		}

		static void DestroyNow(Object obj)
		{
			GameObject gameObject = obj as GameObject;
			if (gameObject != null)
			{
				if (gameObject.transform.parent != null)
					gameObject.transform.parent.children.Remove(gameObject.transform);
				MarkDestroyed(gameObject);
				objects.RemoveAll(o => o.destroyed);
			}
			else if (obj is Component component && !(obj is Transform))
			{
				component.destroyed = true;
				component.gameObject.components.Remove(component);
			}
		}

		static void MarkDestroyed(GameObject gameObject)
		{
			gameObject.destroyed = true;
			foreach (Component component in gameObject.components)
				component.destroyed = true;
			foreach (Transform child in gameObject.transform.children)
				MarkDestroyed(child.gameObject);
		}

		/// <summary>
		/// Copies the object with its children and components. Fields are copied; references to
		/// objects inside the copied hierarchy point at the copies. The copy is named "X(Clone)".
		/// </summary>
		internal static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject copy = CopyHierarchy(original, null, copies);
			copy.name = original.name + "(Clone)";
			copy.transform.localPosition = position;
			copy.transform.localRotation = rotation;
			foreach (KeyValuePair<Object, Object> pair in copies)
				if (pair.Key is Component && !(pair.Key is Transform))
					CopyFields((Component)pair.Key, (Component)pair.Value, copies);
			foreach (Object made in new List<Object>(copies.Values))
				if (made is Component component && copy.inScene)
					Awake(component);
			return copy;
		}

		static GameObject CopyHierarchy(GameObject original, Transform parent, Dictionary<Object, Object> copies)
		{
			GameObject copy = new GameObject(original.name);
			copy.SetActive(original.activeSelf);
			copies[original] = copy;
			copies[original.transform] = copy.transform;
			if (parent != null)
			{
				copy.transform.parent = parent;
			}
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localRotation = original.transform.localRotation;
			copy.transform.localScale = original.transform.localScale;
			foreach (Component component in original.components)
			{
				if (component is Transform)
					continue;
				Component made = (Component)Activator.CreateInstance(component.GetType(), true);
				copy.Attach(made);
				copies[component] = made;
			}
			foreach (Transform child in original.transform.children.ToArray())
				CopyHierarchy(child.gameObject, copy.transform, copies);
			return copy;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> copies)
		{
			if (from is Behaviour behaviour)
				((Behaviour)to).enabled = behaviour.enabled;
			for (Type type = from.GetType(); type != typeof(MonoBehaviour) && type != typeof(Behaviour) && type != typeof(Component); type = type.BaseType)
			{
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					field.SetValue(to, CopyValue(field.GetValue(from), copies));
			}
		}

		static object CopyValue(object value, Dictionary<Object, Object> copies)
		{
			if (value is Object obj)
			{
				Object copy;
				return copies.TryGetValue(obj, out copy) ? copy : obj;
			}
			if (value is Array array)
			{
				Array copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++)
					copy.SetValue(CopyValue(array.GetValue(i), copies), i);
				return copy;
			}
			if (value is IList list && value.GetType().IsGenericType)
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list)
					copy.Add(CopyValue(item, copies));
				return copy;
			}
			return value;
		}

		/// <summary>
		/// The method of that name with no parameter or one, public or not, declared on the type
		/// or a base type.
		/// </summary>
		internal static MethodInfo FindMethod(Type type, string name)
		{
			MethodInfo found;
			if (methods.TryGetValue((type, name), out found))
				return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
			{
				foreach (MethodInfo method in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (method.Name == name && method.GetParameters().Length <= 1)
						found = method;
			}
			methods[(type, name)] = found;
			return found;
		}

		/// <summary>
		/// Calls the method; an exception is logged as an error and the frame goes on, as in Unity.
		/// </summary>
		internal static void Call(Component target, MethodInfo method, object value)
		{
			ParameterInfo[] parameters = method.GetParameters();
			object[] arguments = null;
			if (parameters.Length == 1)
			{
				Type wanted = parameters[0].ParameterType;
				arguments = new object[] { value == null || wanted.IsInstanceOfType(value) ? value : Convert.ChangeType(value, wanted) };
			}
			try
			{
				object result = method.Invoke(target, arguments);
				if (result is IEnumerator routine && target is MonoBehaviour script)
					StartCoroutine(script, routine, null);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " in " + target.GetType().Name + "." + method.Name);
			}
		}

		static void Send(Component target, string methodName, object value)
		{
			MethodInfo method = FindMethod(target.GetType(), methodName);
			if (method != null)
				Call(target, method, value);
		}

		/// <summary>
		/// Runs the coroutine to its first yield at once.
		/// </summary>
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			Coroutine coroutine = new Coroutine { routine = routine, methodName = methodName };
			owner.coroutines.Add(coroutine);
			Step(owner, coroutine);
			return coroutine;
		}

		static void Step(MonoBehaviour owner, Coroutine coroutine)
		{
			try
			{
				if (!coroutine.routine.MoveNext())
				{
					coroutine.finished = true;
					return;
				}
			}
			catch (Exception e)
			{
				coroutine.finished = true;
				Debug.LogError(e.GetType().Name + ": " + e.Message + " in a coroutine of " + owner.GetType().Name);
				return;
			}
			WaitForSeconds wait = coroutine.routine.Current as WaitForSeconds;
			coroutine.resumeTime = Time.time + (wait == null ? 0 : wait.seconds);
			coroutine.resumeFrame = Time.frameCount + 1;
		}

		/// <summary>
		/// One frame: Start, Update, due coroutines and LateUpdate for enabled scripts on active
		/// objects, then collider contacts, then what was destroyed during the frame goes.
		/// </summary>
		public static void Frame()
		{
			Time.frameCount++;
			Time.elapsed += 1.0 / Time.captureFramerate;
			Input.BeginFrame();
			List<MonoBehaviour> scripts = new List<MonoBehaviour>();
			foreach (GameObject gameObject in objects.ToArray())
			{
				if (!gameObject.inScene || !gameObject.activeInHierarchy)
					continue;
				foreach (Component component in gameObject.components)
					if (component is MonoBehaviour script && script.enabled)
						scripts.Add(script);
			}
			foreach (MonoBehaviour script in scripts)
			{
				if (!script.started && Live(script))
				{
					script.started = true;
					Send(script, "Start", null);
				}
			}
			foreach (MonoBehaviour script in scripts)
				if (Live(script))
					Send(script, "Update", null);
			foreach (GameObject gameObject in objects.ToArray())
			{
				foreach (Component component in gameObject.components.ToArray())
				{
					MonoBehaviour script = component as MonoBehaviour;
					if (script == null || script.coroutines.Count == 0)
						continue;
					if (!Live(script))
					{
						script.coroutines.Clear();
						continue;
					}
					foreach (Coroutine coroutine in script.coroutines.ToArray())
						if (!coroutine.finished && Time.frameCount >= coroutine.resumeFrame && Time.time >= coroutine.resumeTime - 1e-4f)
							Step(script, coroutine);
					script.coroutines.RemoveAll(c => c.finished);
				}
			}
			foreach (MonoBehaviour script in scripts)
				if (Live(script))
					Send(script, "LateUpdate", null);
			Collide();
			foreach (Object obj in pendingDestroy.ToArray())
				DestroyNow(obj);
			pendingDestroy.Clear();
		}

		static bool Live(MonoBehaviour script)
		{
			return !script.destroyed && script.gameObject.inScene && script.gameObject.activeInHierarchy;
		}

		/// <summary>
		/// Two enabled colliders on active objects under different roots touch while their world
		/// boxes overlap. Each side is told OnTriggerEnter/Stay/Exit where either is a trigger,
		/// else OnCollisionEnter/Stay/Exit. A contact that ends because one side went away ends
		/// with Exit too.
		/// </summary>
		static void Collide()
		{
			List<Collider> colliders = new List<Collider>();
			List<Vector3> mins = new List<Vector3>();
			List<Vector3> maxes = new List<Vector3>();
			List<Transform> roots = new List<Transform>();
			foreach (GameObject gameObject in objects.ToArray())
			{
				if (!gameObject.inScene || !gameObject.activeInHierarchy)
					continue;
				foreach (Component component in gameObject.components)
				{
					Collider collider = component as Collider;
					if (collider == null || !collider.enabled || (collider is SphereCollider sphere && sphere.radius <= 0))
						continue;
					Vector3 min, max;
					collider.WorldBounds(out min, out max);
					colliders.Add(collider);
					mins.Add(min);
					maxes.Add(max);
					roots.Add(gameObject.transform.root);
				}
			}
			HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					if (roots[i] == roots[j])
						continue;
					if (mins[i].x < maxes[j].x && maxes[i].x > mins[j].x && mins[i].y < maxes[j].y && maxes[i].y > mins[j].y && mins[i].z < maxes[j].z && maxes[i].z > mins[j].z)
						touching.Add((colliders[i], colliders[j]));
				}
			}
			foreach ((Collider, Collider) pair in touching)
				Contact(pair, contacts.Contains(pair) ? "Stay" : "Enter");
			foreach ((Collider, Collider) pair in contacts)
				if (!touching.Contains(pair))
					Contact(pair, "Exit");
			contacts = touching;
		}

		static void Contact((Collider, Collider) pair, string phase)
		{
			bool trigger = pair.Item1.isTrigger || pair.Item2.isTrigger;
			Tell(pair.Item1, pair.Item2, trigger, phase);
			Tell(pair.Item2, pair.Item1, trigger, phase);
		}

		static void Tell(Collider self, Collider other, bool trigger, string phase)
		{
			if (self.destroyed || self.gameObject.destroyed)
				return;
			object argument = trigger ? (object)other : new Collision { gameObject = other.gameObject };
			foreach (Component component in self.gameObject.components.ToArray())
				if (component is MonoBehaviour script && !script.destroyed)
					Send(script, (trigger ? "OnTrigger" : "OnCollision") + phase, argument);
		}
	}
}
