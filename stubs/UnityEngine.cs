// Stand-in for the Unity engine (not rebuilt): a plain host that runs the scripts' lifecycle and
// frame loop. No physics, no drawing, no sound output. Engine holds the host controls that the
// start and the tests use; they are not engine API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Scheduled> timers = new List<Scheduled>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static double now;
		static int frame;

		/// <summary>What the stand-ins report: sounds, logs, store, analytics and device calls.</summary>
		public static readonly List<string> events = new List<string>();
		public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static readonly List<Vector2> touches = new List<Vector2>();
		public static bool mouseButton;
		public static Vector3 mousePosition;
		public static int screenWidth = 1080, screenHeight = 1920, qualityLevel = 2, linesDrawn;
		public static NetworkReachability reachability = NetworkReachability.ReachableViaLocalAreaNetwork;

		class Scheduled
		{
			public double at;
			public int frame;
			public Component owner;
			public Action run;
		}

		public static void Log(string line)
		{
			events.Add(line);
		}

		/// <summary>Advances one frame: Start where due, FixedUpdate, Update, then due invokes and coroutines.</summary>
		public static void Step(float deltaTime)
		{
			frame++;
			now += deltaTime;
			Time.time = (float)now;
			Time.deltaTime = deltaTime;
			// FixedUpdate runs exactly once per Step whatever deltaTime is, whereas Unity calls it
			// on its fixed timestep, zero or more times a frame.
			foreach (string method in new[] { "Start", "FixedUpdate", "Update" })
			{
				foreach (GameObject go in objects.ToArray())
				{
					foreach (Component c in go.components.ToArray())
					{
						// Start once, before the first FixedUpdate and Update.
						if (c is MonoBehaviour b && b.running && (method == "Start") != b.started)
						{
							b.started = true;
							Call(b, method);
						}
					}
				}
			}
			List<Scheduled> due = timers.Where(s => s.at <= now + 1e-5 && s.frame < frame).OrderBy(s => s.at).ToList();
			timers.RemoveAll(due.Contains);
			foreach (Scheduled s in due)
			{
				if (s.owner == null || !s.owner.destroyed)
				{
					s.run();
				}
			}
		}

		/// <summary>Empties the scene and sets time and input back; the device's settings stay.</summary>
		public static void Clear()
		{
			foreach (GameObject go in objects)
			{
				go.destroyed = true;
				go.components.ForEach(c => c.destroyed = true);
			}
			objects.Clear();
			timers.Clear();
			events.Clear();
			keys.Clear();
			touches.Clear();
			mouseButton = false;
			mousePosition = Vector3.zero;
			now = 0;
			Time.time = 0;
			linesDrawn = 0;
		}

		internal static void Schedule(Component owner, float delay, Action run)
		{
			timers.Add(new Scheduled { at = now + delay, frame = frame, owner = owner, run = run });
		}

		/// <summary>Calls a script's method by name, private ones too, with value when it takes one.</summary>
		internal static void Call(Component target, string name, object value = null)
		{
			Type type = target.GetType();
			if (!methods.TryGetValue((type, name), out MethodInfo method))
			{
				for (Type t = type; t != null && method == null; t = t.BaseType)
				{
					method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
				}
				methods[(type, name)] = method;
			}
			if (method != null)
			{
				try
				{
					method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { value });
				}
				catch (TargetInvocationException e)
				{
					System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				}
			}
		}
	}

	public class Object
	{
		public string name { get; set; }
		internal bool destroyed;

		/// <summary>As in the engine, a destroyed object equals null.</summary>
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static void Destroy(Object obj, float t = 0)
		{
			// The destruction is queued and done after the Update pass of the next Step, so the
			// object still gets one more frame, while Unity destroys it at the end of the current
			// frame.
			Engine.Schedule(null, t, () =>
			{
				if (obj is GameObject go)
				{
					go.Destroy();
				}
				else if (obj is Component c && !c.destroyed)
				{
					c.gameObject.components.Remove(c);
					c.Destroy();
				}
			});
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return (T)FindObjectOfType(typeof(T));
		}

		public static Object FindObjectOfType(Type type)
		{
			return Engine.objects.Where(go => go.live).SelectMany(go => go.components).FirstOrDefault(type.IsInstanceOfType);
		}

		/// <summary>
		/// Does nothing here, while Unity keeps the target alive across scene loads.
		/// </summary>
		public static void DontDestroyOnLoad(Object target)
		{
		}

		/// <summary>Copies the object with its children and components; references inside the copy point at the copy.</summary>
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject source = original as GameObject ?? (original as Component).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = source.Copy(null, map);
			foreach (KeyValuePair<Object, Object> pair in map.Where(p => p.Key is Component))
			{
				if (pair.Key is Behaviour b)
				{
					((Behaviour)pair.Value).enabledField = b.enabledField;
				}
				foreach (FieldInfo field in pair.Key.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
				{
					object value = field.GetValue(pair.Key);
					if (value is Object o && map.ContainsKey(o))
					{
						value = map[o];
					}
					else if (value is Object[] array)
					{
						Array mapped = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
						for (int i = 0; i < array.Length; i++)
						{
							mapped.SetValue(array[i] != null && map.ContainsKey(array[i]) ? map[array[i]] : array[i], i);
						}
						value = mapped;
					}
					field.SetValue(pair.Value, value);
				}
			}
			// The rotation argument is ignored here, while Unity gives the copy that rotation.
			copy.transform.position = position;
			copy.Refresh();
			return (T)map[original];
		}

		public override bool Equals(object other)
		{
			return base.Equals(other);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		bool activeSelf = true;
		/// <summary>Whether the scripts were last told the object is active.</summary>
		internal bool live = true;
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject(string name = "GameObject")
		{
			this.name = name;
			transform = new Transform();
			Attach(transform);
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
			Refresh();
		}

		/// <summary>Awake, OnEnable and OnDisable for this object and its children after a change of state.</summary>
		internal void Refresh()
		{
			bool active = activeInHierarchy;
			if (active != live)
			{
				live = active;
				foreach (Component c in components.ToArray())
				{
					if (active)
					{
						c.Wake();
					}
					else if (c is Behaviour b && b.enabledField)
					{
						Engine.Call(c, "OnDisable");
					}
				}
			}
			transform.children.ToList().ForEach(child => child.gameObject.Refresh());
		}

		internal GameObject Copy(Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(name + (parent == null ? "(Clone)" : "")) { tag = tag, activeSelf = activeSelf, live = false };
			map[this] = copy;
			map[transform] = copy.transform;
			copy.transform.SetParent(parent);
			foreach (Component c in components.Where(c => !(c is Transform)))
			{
				Component clone = (Component)Activator.CreateInstance(c.GetType());
				map[c] = clone;
				copy.Attach(clone);
			}
			foreach (Transform child in transform.children)
			{
				child.gameObject.Copy(copy.transform, map);
			}
			return copy;
		}

		internal void Destroy()
		{
			if (destroyed)
			{
				return;
			}
			transform.children.ToList().ForEach(child => child.gameObject.Destroy());
			foreach (Component c in components)
			{
				if (live && c is Behaviour b && b.enabledField)
				{
					Engine.Call(c, "OnDisable");
				}
				c.Destroy();
			}
			destroyed = true;
			transform.SetParent(null);
			Engine.objects.Remove(this);
		}

		void Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			Attach(c);
			if (live)
			{
				c.Wake();
			}
			return c;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public bool CompareTag(string value)
		{
			return tag == value;
		}

		/// <summary>
		/// Any string counts as a tag here, while Unity throws for a tag not defined in the
		/// project.
		/// </summary>
		public static GameObject FindWithTag(string value)
		{
			return Engine.objects.FirstOrDefault(go => go.live && go.tag == value);
		}

		/// <summary>
		/// With no component having the method nothing happens here, whereas Unity's default
		/// SendMessage logs an error for a missing receiver.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component c in components.ToArray())
			{
				Engine.Call(c, methodName, value);
			}
		}
	}

	public class Component : Object
	{
		internal bool awake, started;
		public GameObject gameObject { get; internal set; }
		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		internal void Wake()
		{
			if (!awake)
			{
				awake = true;
				Engine.Call(this, "Awake");
			}
			if (this is Behaviour b && b.enabledField)
			{
				Engine.Call(this, "OnEnable");
			}
		}

		internal void Destroy()
		{
			if (awake)
			{
				Engine.Call(this, "OnDestroy");
			}
			destroyed = true;
		}
	}

	public class Behaviour : Component
	{
		internal bool enabledField = true;
		public bool enabled
		{
			get { return enabledField; }
			set
			{
				if (enabledField != value)
				{
					enabledField = value;
					if (awake && gameObject.live)
					{
						Engine.Call(this, value ? "OnEnable" : "OnDisable");
					}
				}
			}
		}

		internal bool running
		{
			get { return enabledField && awake && !destroyed && gameObject.live; }
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time)
		{
			Engine.Schedule(this, time, () => Engine.Call(this, methodName));
		}

		/// <summary>Runs to the first yield now; WaitForSeconds resumes it after its time, anything else on the next frame.</summary>
		public void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext())
			{
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				Engine.Schedule(this, wait == null ? 0 : wait.seconds, () => StartCoroutine(routine));
			}
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	public class Transform : Component
	{
		Transform parentField;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition, localEulerAngles, localScale = Vector3.one;

		public Transform parent
		{
			get { return parentField; }
			set
			{
				// Only the parent changes and localPosition is kept, so the world position moves;
				// Unity's parent setter keeps the world position instead.
				SetParent(value);
				gameObject.Refresh();
			}
		}

		internal void SetParent(Transform value)
		{
			parentField?.children.Remove(this);
			parentField = value;
			value?.children.Add(this);
		}

		public Vector3 position
		{
			// World position adds the parents' local positions only, ignoring their rotation and
			// scale, unlike Unity.
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public Vector3 eulerAngles
		{
			// Parent angles are added axis by axis, while Unity composes the rotations.
			get { return parent == null ? localEulerAngles : parent.eulerAngles + localEulerAngles; }
			set { localEulerAngles = parent == null ? value : value - parent.eulerAngles; }
		}
	}
}
