// Stand-in for the Unity 4 engine (not the engine): objects, game objects, components and their
// messages, following the engine's rules as ../shared/engine.md sets them out.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		static int count;
		internal readonly int id = ++count;
		internal bool destroyed;

		public virtual string name { get; set; }

		internal virtual bool dead { get { return destroyed; } }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.dead;
			bool bNull = ReferenceEquals(b, null) || b.dead;
			if (aNull || bNull)
				return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object o) { return o != null; }

		/// <summary>
		/// Equals is reference equality here, so a destroyed object is not Equals(null), unlike
		/// Unity, whose Equals compares as == does.
		/// </summary>
		public override bool Equals(object o) { return base.Equals(o); }

		public override int GetHashCode() { return base.GetHashCode(); }

		public override string ToString() { return name; }

		/// <summary>Copies a game object with its children and components into the running scene.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only a game object or a component can be copied here; any other Object fails the
			// cast. Unity instead also instantiates other objects, such as materials.
			GameObject source = original is Component ? ((Component)original).gameObject : (GameObject)original;
			Dictionary<object, object> map = new Dictionary<object, object>();
			GameObject copy = source.CloneTree(null, map);
			copy.name = source.name + "(Clone)";
			foreach (Component c in map.Values.OfType<Component>())
				c.Remap(map);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Host.Activate(copy);
			return original is Component ? (Object)map[original] : copy;
		}

		public static void Destroy(Object obj) { Destroy(obj, 0); }

		public static void Destroy(Object obj, float seconds)
		{
			if (obj != null)
				Host.doomed.Add(new KeyValuePair<Object, float>(obj, Time.time + seconds));
		}

		/// <summary>Components of that type on active objects, in an array of that type.</summary>
		public static Object[] FindObjectsOfType(Type type)
		{
			Component[] found = Host.Live().SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray();
			Array result = Array.CreateInstance(type, found.Length);
			Array.Copy(found, result, found.Length);
			return (Object[])result;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true;
		internal bool inScene = true;

		public int layer;
		/// <summary>
		/// Any string is accepted here, unlike Unity, which throws when the tag is not defined.
		/// </summary>
		public string tag { get; set; }
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			tag = "Untagged";
			transform = new Transform();
			Attach(transform);
			Host.scene.Add(this);
		}

		public GameObject gameObject { get { return this; } }

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		internal IEnumerable<GameObject> Tree()
		{
			yield return this;
			foreach (Transform child in transform.children)
				foreach (GameObject g in child.gameObject.Tree())
					yield return g;
		}

		void Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
				if (f.GetValue(c) == null && (f.FieldType.IsArray || typeof(IList).IsAssignableFrom(f.FieldType)))
					f.SetValue(c, f.FieldType.IsArray ? Array.CreateInstance(f.FieldType.GetElementType(), 0) : Activator.CreateInstance(f.FieldType));
			Attach(c);
			if (inScene && activeInHierarchy)
				Host.Wake(c);
			return c;
		}

		public void SetActive(bool value)
		{
			if (value == activeSelf)
				return;
			List<Component> before = Tree().Where(g => g.activeInHierarchy).SelectMany(g => g.components).ToList();
			activeSelf = value;
			if (value)
				Host.Activate(this);
			else
				foreach (Component c in before)
					Host.Sleep(c);
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		public T GetComponentInChildren<T>() { return transform.GetComponentInChildren<T>(); }

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			Host.Send(this, methodName, null, false);
		}

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			Host.Send(this, methodName, value, true);
		}

		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public static GameObject Find(string name) { return Host.Live().FirstOrDefault(g => g.name == name); }

		/// <summary>
		/// A tag that no object carries gives null here, even one that Unity would reject by
		/// throwing as undefined.
		/// </summary>
		public static GameObject FindWithTag(string tag) { return Host.Live().FirstOrDefault(g => g.tag == tag); }

		public static GameObject FindGameObjectWithTag(string tag) { return FindWithTag(tag); }

		public static GameObject[] FindGameObjectsWithTag(string tag) { return Host.Live().Where(g => g.tag == tag).ToArray(); }

		internal GameObject CloneTree(Transform parent, Dictionary<object, object> map)
		{
			GameObject copy = new GameObject(name) { tag = tag, layer = layer, activeSelf = activeSelf };
			map[this] = copy;
			map[transform] = copy.transform;
			copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			copy.transform.localScale = transform.localScale;
			foreach (Component c in components.Where(c => !(c is Transform)))
			{
				Component clone = c.Clone();
				copy.Attach(clone);
				map[c] = clone;
			}
			foreach (Transform child in transform.children)
				child.gameObject.CloneTree(copy.transform, map);
			return copy;
		}
	}

	public class Component : Object
	{
		internal bool awoken;

		public GameObject gameObject { get; internal set; }

		internal override bool dead { get { return destroyed || gameObject.destroyed; } }

		public override string name { get { return gameObject.name; } }

		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		public Transform transform { get { return gameObject.transform; } }

		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

		public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }

		public T[] GetComponentsInChildren<T>()
		{
			return gameObject.Tree().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
		}

		public void SendMessage(string methodName, SendMessageOptions options) { gameObject.SendMessage(methodName, options); }

		public void SendMessage(string methodName, object value, SendMessageOptions options) { gameObject.SendMessage(methodName, value, options); }

		public void SendMessageUpwards(string methodName, SendMessageOptions options)
		{
			for (Transform t = transform; t != null; t = t.parent)
				t.gameObject.SendMessage(methodName, options);
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }

		/// <summary>Called when the object is first active; engine parts that start themselves use it.</summary>
		internal virtual void Awake() { }

		internal virtual Component Clone()
		{
			Component c = (Component)MemberwiseClone();
			c.destroyed = c.awoken = false;
			return c;
		}

		/// <summary>Points the copy's references into the copied tree, and gives it lists of its own.</summary>
		internal virtual void Remap(Dictionary<object, object> map) { }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (value == isEnabled)
					return;
				bool was = Host.Running(this);
				isEnabled = value;
				if (!gameObject.inScene || !gameObject.activeInHierarchy || Host.building)
					return;
				if (value)
					Host.Wake(this);
				else if (was && this is MonoBehaviour)
					Host.Call((MonoBehaviour)this, "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		internal List<Routine> routines = new List<Routine>();

		/// <summary>
		/// This returns nothing in this stub, unlike Unity, which returns a Coroutine that another
		/// coroutine can yield on.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			Routine r = new Routine { body = routine };
			if (r.Step())
				routines.Add(r);
		}

		public void StartCoroutine(string methodName)
		{
			MethodInfo m = Host.Method(GetType(), methodName, 0);
			StartCoroutine((IEnumerator)m.Invoke(this, null));
		}

		internal override Component Clone()
		{
			MonoBehaviour c = (MonoBehaviour)base.Clone();
			c.started = false;
			c.routines = new List<Routine>();
			return c;
		}

		internal override void Remap(Dictionary<object, object> map)
		{
			for (Type t = GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(this);
					if (v is Array)
					{
						Array a = (Array)((Array)v).Clone();
						for (int i = 0; i < a.Length; i++)
							a.SetValue(Mapped(a.GetValue(i), map), i);
						f.SetValue(this, a);
					}
					else if (v is IList && !f.IsInitOnly)
					{
						IList list = (IList)Activator.CreateInstance(v.GetType());
						foreach (object o in (IList)v)
							list.Add(Mapped(o, map));
						f.SetValue(this, list);
					}
					else if (!f.IsInitOnly)
						f.SetValue(this, Mapped(v, map));
				}
		}

		static object Mapped(object o, Dictionary<object, object> map)
		{
			object copy;
			return o != null && map.TryGetValue(o, out copy) ? copy : o;
		}
	}

	/// <summary>A running coroutine: it resumes the frame after it yields, or once its wait is over.</summary>
	internal class Routine
	{
		internal IEnumerator body;
		internal int frame;
		internal double wakeAt;

		internal bool Step()
		{
			if (!body.MoveNext())
				return false;
			WaitForSeconds wait = body.Current as WaitForSeconds;
			frame = Host.frameCount;
			wakeAt = Time.now + (wait != null ? wait.seconds : 0);
			return true;
		}

		internal bool Due { get { return Host.frameCount > frame && Time.now >= wakeAt - 1e-6; } }
	}

	public sealed class Transform : Component, IEnumerable
	{
		internal Vector3 localPosition;
		internal Quaternion localRotation = Quaternion.identity;
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Vector3 localScale = new Vector3(1, 1, 1);

		internal Vector3 lossyScale
		{
			get { return parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale); }
		}

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + parent.rotation * Vector3.Scale(parent.lossyScale, localPosition); }
			set
			{
				if (parent == null)
				{
					localPosition = value;
					return;
				}
				Vector3 local = parent.rotation.inverse * (value - parent.position);
				Vector3 s = parent.lossyScale;
				localPosition = new Vector3(s.x != 0 ? local.x / s.x : 0, s.y != 0 ? local.y / s.y : 0, s.z != 0 ? local.z / s.z : 0);
			}
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value.normalized : parent.rotation.inverse * value.normalized; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }

		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }

		/// <summary>Setting the parent keeps the world position and rotation.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform FindChild(string name) { return children.FirstOrDefault(c => c.name == name); }

		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

		public void Translate(Vector3 translation, Space relativeTo = Space.Self)
		{
			position += relativeTo == Space.Self ? rotation * translation : translation;
		}

		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z), Space.Self); }

		public void Translate(float x, float y, float z, Space relativeTo) { Translate(new Vector3(x, y, z), relativeTo); }

		public void Rotate(Vector3 eulerAngles) { localRotation = (localRotation * Quaternion.Euler(eulerAngles)).normalized; }

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}
	}
}
