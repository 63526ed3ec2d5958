// Stand-in for the Unity engine's scene objects (Unity 4 API): only the members that the game's
// scripts, the example host and the tests call, each doing the plain thing. Not Unity itself.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		internal bool destroyed;

		// A destroyed object compares equal to null and reads as false, as in Unity.
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b) { return (a ? (object)a : null) == (b ? (object)b : null); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }

		// Clones the whole GameObject with its children and components; public fields are copied, and
		// references to parts of the original point at the clone's own parts.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = source.Clone(map);
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component && !(pair.Key is Transform))
					foreach (FieldInfo field in pair.Key.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
						field.SetValue(pair.Value, Remap(field.GetValue(pair.Key), map));
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			// Unity calls Awake on each new component before OnEnable, and it also copies private
			// serialized fields. This stub sends only OnEnable and copies public fields only.
			foreach (GameObject g in copy.Tree())
				if (g.activeInHierarchy) g.Send("OnEnable");
			return map[original];
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			Object target;
			if (value is Object && map.TryGetValue((Object)value, out target)) return target;
			Object[] array = value as Object[];
			if (array == null) return value;
			array = (Object[])array.Clone();
			for (int i = 0; i < array.Length; i++) array[i] = (Object)Remap(array[i], map);
			return array;
		}

		/// <summary>
		/// Unity destroys at the end of the frame and sends OnDisable and OnDestroy. Here the
		/// object is marked destroyed at once and receives no message.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (obj is Component)
			{
				Component c = (Component)obj;
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				return;
			}
			GameObject root = (GameObject)obj;
			root.transform.parent = null;
			foreach (GameObject g in root.Tree())
			{
				g.destroyed = true;
				foreach (Component c in g.components) c.destroyed = true;
				GameObject.all.Remove(g);
			}
		}

		public static Object FindObjectOfType(Type type)
		{
			Object[] found = FindObjectsOfType(type);
			return found.Length > 0 ? found[0] : null;
		}

		// Components on active objects only, as in Unity.
		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject g in GameObject.all.ToArray())
				if (g.activeInHierarchy)
					foreach (Component c in g.components)
						if (type.IsInstanceOfType(c)) found.Add(c);
			return found.ToArray();
		}

		public static void DontDestroyOnLoad(Object target)
		{
			(target as GameObject ?? ((Component)target).gameObject).keep = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		internal bool keep;
		public string tag = "Untagged";
		public Transform transform { get; private set; }
		public bool activeSelf { get; private set; }
		public bool activeInHierarchy { get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			transform = new Transform();
			Attach(transform);
			all.Add(this);
		}

		void Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			// Unity calls Awake on the new component before OnEnable. Here Awake is never called.
			T c = new T();
			Attach(c);
			if (activeInHierarchy && c is MonoBehaviour) c.Call("OnEnable");
			return c;
		}

		// OnEnable and OnDisable reach the components of this object and its children whose active
		// state changes.
		public void SetActive(bool value)
		{
			if (activeSelf == value) return;
			List<GameObject> wasActive = new List<GameObject>();
			foreach (GameObject g in Tree())
				if (g.activeInHierarchy) wasActive.Add(g);
			activeSelf = value;
			foreach (GameObject g in Tree())
				if (g.activeInHierarchy != wasActive.Contains(g)) g.Send(value ? "OnEnable" : "OnDisable");
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
				if (c is T) return (T)c;
			return null;
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			T[] found = GetComponentsInChildren<T>();
			return found.Length > 0 ? found[0] : null;
		}

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> found = new List<T>();
			foreach (GameObject g in Tree())
				if (g.activeInHierarchy)
					foreach (Component c in g.components)
						if (c is T) found.Add((T)c);
			return found.ToArray();
		}

		/// <summary>
		/// Unity also accepts a path of names joined by slashes. This stub compares the whole name
		/// only.
		/// </summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject g in all)
				if (g.activeInHierarchy && g.name == name) return g;
			return null;
		}

		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindWithTag(string tag)
		{
			foreach (GameObject g in all)
				if (g.activeInHierarchy && g.tag == tag) return g;
			return null;
		}

		/// <summary>
		/// Unity logs an error when no component has the method. This stub then does nothing.
		/// </summary>
		public void SendMessage(string methodName) { Send(methodName); }

		public void SendMessage(string methodName, object value) { Send(methodName, value); }

		internal void Send(string method, params object[] args)
		{
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour && ((MonoBehaviour)c).enabled) c.Call(method, args);
		}

		internal IEnumerable<GameObject> Tree()
		{
			yield return this;
			foreach (Transform child in transform.children.ToArray())
				foreach (GameObject g in child.gameObject.Tree())
					yield return g;
		}

		internal GameObject Clone(Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(name);
			copy.tag = tag;
			copy.activeSelf = activeSelf;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			map[this] = copy;
			map[transform] = copy.transform;
			foreach (Component c in components)
			{
				if (c == transform) continue;
				Component added = (Component)Activator.CreateInstance(c.GetType());
				copy.Attach(added);
				map[c] = added;
			}
			foreach (Transform child in transform.children)
			{
				Transform t = child.gameObject.Clone(map).transform;
				t.parentTransform = copy.transform;
				copy.transform.children.Add(t);
			}
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() where T : Component { return gameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() where T : Component { return gameObject.GetComponentsInChildren<T>(); }

		// Calls a method by name, private ones too; an exception is logged, as Unity does.
		internal object Call(string method, params object[] args)
		{
			MethodInfo m = GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			if (m == null || m.GetParameters().Length != args.Length) return null;
			try
			{
				return m.Invoke(this, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException);
				return null;
			}
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		static List<Tuple<MonoBehaviour, string, float>> invokes = new List<Tuple<MonoBehaviour, string, float>>();
		static List<Tuple<MonoBehaviour, IEnumerator>> routines = new List<Tuple<MonoBehaviour, IEnumerator>>();

		public static void print(object message) { Debug.Log(message); }

		public void Invoke(string methodName, float time)
		{
			invokes.Add(Tuple.Create(this, methodName, Time.time + time));
		}

		// Runs to the first yield now; the rest runs frame by frame, a yielded WWW waiting until done.
		public void StartCoroutine(string methodName)
		{
			IEnumerator routine = Call(methodName) as IEnumerator;
			if (routine != null && Step(routine)) routines.Add(Tuple.Create(this, routine));
		}

		static bool Step(IEnumerator routine)
		{
			try
			{
				return routine.MoveNext();
			}
			catch (Exception e)
			{
				Debug.LogError(e);
				return false;
			}
		}

		internal static void RunScheduled()
		{
			foreach (Tuple<MonoBehaviour, string, float> due in invokes.ToArray())
			{
				if (due.Item3 > Time.time) continue;
				invokes.Remove(due);
				if (due.Item1) due.Item1.Call(due.Item2);
			}
			foreach (Tuple<MonoBehaviour, IEnumerator> r in routines.ToArray())
			{
				// Only WWW is waited for. Any other yielded value, such as WaitForSeconds, resumes
				// on the next frame here, where Unity would wait out the time.
				WWW waiting = r.Item2.Current as WWW;
				if (!r.Item1 || !r.Item1.gameObject.activeInHierarchy) routines.Remove(r);
				else if ((waiting == null || waiting.isDone) && !Step(r.Item2)) routines.Remove(r);
			}
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
			set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		// Setting the parent keeps the world position and rotation.
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 TransformPoint(Vector3 point) { return position + rotation * point; }
		public Vector3 InverseTransformPoint(Vector3 point) { return Quaternion.Inverse(rotation) * (point - position); }
		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
		public Vector3 InverseTransformDirection(Vector3 direction) { return Quaternion.Inverse(rotation) * direction; }

		// Turns the forward axis towards the point, keeping the up axis upright.
		public void LookAt(Vector3 worldPosition)
		{
			Vector3 d = worldPosition - position;
			rotation = Quaternion.Euler((float)(-Math.Asin(d.y / d.magnitude) * 180 / Math.PI), (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI), 0);
		}

		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
		}
	}
}
