// Stand-in for the Unity 4 engine (not the engine): the host's loop. It builds the scenes that the
// host registers, runs frames in the engine's message order, feeds input and prints the screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;

namespace UnityEngine
{
	public static class Host
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
		internal static readonly List<Action> builders = new List<Action>();
		internal static readonly List<string> drawn = new List<string>();
		static readonly Dictionary<string, MethodInfo[]> methods = new Dictionary<string, MethodInfo[]>();
		static List<Action> input = new List<Action>();
		internal static int frameCount;
		internal static bool building;
		internal static int nextLevel = -1;

		/// <summary>Where logs, sounds and errors go.</summary>
		public static Action<string> Print = Console.WriteLine;

		/// <summary>The file that keeps PlayerPrefs across runs.</summary>
		public static string PrefsFile = "playerprefs.txt";

		public static bool Quitted { get; internal set; }

		/// <summary>Registers the scene builders, by index, and loads scene 0.</summary>
		public static void Boot(params Action[] scenes)
		{
			builders.Clear();
			builders.AddRange(scenes);
			Time.now = 0;
			Time.timeScale = 1;
			Input.down.Clear();
			Input.touches = new Touch[0];
			input.Clear();
			Font.shared = null;
			Quitted = false;
			frameCount = 0;
			Load(0);
		}

		/// <summary>Takes an object and its children out of the running scene, to be instantiated.</summary>
		public static GameObject Keep(GameObject prefab)
		{
			foreach (GameObject g in prefab.Tree())
			{
				g.inScene = false;
				scene.Remove(g);
			}
			return prefab;
		}

		static void Load(int index)
		{
			foreach (GameObject g in scene)
				g.destroyed = true;
			scene.Clear();
			doomed.Clear();
			drawn.Clear();
			Physics.Reset();
			building = true;
			try
			{
				builders[index]();
			}
			finally
			{
				building = false;
			}
			foreach (GameObject g in scene.Where(g => g.transform.parent == null).ToList())
				Activate(g);
		}

		internal static IEnumerable<GameObject> Live() { return scene.Where(g => g.activeInHierarchy).ToList(); }

		internal static bool Running(Behaviour b)
		{
			return b.enabled && !b.dead && b.gameObject.inScene && b.gameObject.activeInHierarchy;
		}

		/// <summary>Awake once, then OnEnable while enabled, for each component of the tree's active part.</summary>
		internal static void Activate(GameObject root)
		{
			foreach (GameObject g in root.Tree().Where(g => g.activeInHierarchy).ToList())
				foreach (Component c in g.components.ToList())
					if (g.activeInHierarchy)
						Wake(c);
		}

		internal static void Wake(Component c)
		{
			if (building || !c.gameObject.inScene)
				return;
			MonoBehaviour m = c as MonoBehaviour;
			if (!c.awoken)
			{
				c.awoken = true;
				if (m != null)
					Call(m, "Awake");
				else
					c.Awake();
			}
			if (m != null && Running(m))
				Call(m, "OnEnable");
		}

		internal static void Sleep(Component c)
		{
			MonoBehaviour m = c as MonoBehaviour;
			if (m == null || !m.awoken)
				return;
			m.routines.Clear();
			if (m.enabled)
				Call(m, "OnDisable");
		}

		internal static MethodInfo Method(Type type, string name, int parameters)
		{
			return Methods(type, name).FirstOrDefault(m => m.GetParameters().Length == parameters);
		}

		static MethodInfo[] Methods(Type type, string name)
		{
			MethodInfo[] found;
			string key = type.FullName + "." + name;
			if (!methods.TryGetValue(key, out found))
			{
				List<MethodInfo> list = new List<MethodInfo>();
				for (Type t = type; t != typeof(MonoBehaviour); t = t.BaseType)
					list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(m => m.Name == name && m.GetParameters().Length < 2));
				methods[key] = found = list.ToArray();
			}
			return found;
		}

		static void Error(Exception e, string where)
		{
			Print("error: " + e.GetType().Name + ": " + e.Message + " (" + where + ")");
		}

		/// <summary>Calls a script's own message; an exception is printed and the frame goes on.</summary>
		internal static void Call(MonoBehaviour m, string name)
		{
			MethodInfo method = name == null ? null : Method(m.GetType(), name, 0);
			if (method == null)
				return;
			try
			{
				method.Invoke(m, null);
			}
			catch (TargetInvocationException e)
			{
				Error(e.InnerException, m.GetType().Name + "." + name);
			}
		}

		/// <summary>Calls every method of that name on each script of an active object.</summary>
		internal static void Send(GameObject g, string name, object value, bool hasValue)
		{
			if (g.dead || !g.activeInHierarchy)
				return;
			foreach (MonoBehaviour m in g.components.OfType<MonoBehaviour>().ToList())
				foreach (MethodInfo method in Methods(m.GetType(), name))
				{
					ParameterInfo[] ps = method.GetParameters();
					if (ps.Length == 1 && !(hasValue && (value == null || ps[0].ParameterType.IsInstanceOfType(value))))
						continue;
					try
					{
						method.Invoke(m, ps.Length == 1 ? new[] { value } : null);
					}
					catch (TargetInvocationException e)
					{
						ExceptionDispatchInfo.Capture(e.InnerException).Throw();
					}
				}
		}

		/// <summary>Sends an engine message; an exception is printed and the frame goes on.</summary>
		internal static void Deliver(GameObject g, string name, object value)
		{
			try
			{
				Send(g, name, value, value != null);
			}
			catch (Exception e)
			{
				Error(e, g.name + "." + name);
			}
		}

		static IEnumerable<MonoBehaviour> Scripts() { return scene.ToList().SelectMany(g => g.components.OfType<MonoBehaviour>().ToList()); }

		static void Phase(string name)
		{
			foreach (MonoBehaviour m in Scripts())
				if (Running(m))
				{
					if (!m.started)
					{
						m.started = true;
						Call(m, "Start");
					}
					if (Running(m))
						Call(m, name);
				}
		}

		/// <summary>One frame of 0.02 s, in the engine's order.</summary>
		public static void Frame()
		{
			frameCount++;
			Time.now += Time.deltaTime;
			Phase(null); // Start, for the scripts that have not started
			List<Action> now = input;
			input = new List<Action>();
			Input.down.Clear();
			Input.touches = new Touch[0];
			foreach (Action a in now)
				a();
			Phase("FixedUpdate");
			Physics.Step();
			Phase("Update");
			foreach (MonoBehaviour m in Scripts())
				foreach (Routine r in m.routines.ToList())
					if (Running(m) && m.routines.Contains(r) && r.Due)
						try
						{
							if (!r.Step())
								m.routines.Remove(r);
						}
						catch (Exception e)
						{
							m.routines.Remove(r);
							Error(e, m.GetType().Name + " coroutine");
						}
			Phase("LateUpdate");
			drawn.Clear();
			Phase("OnGUI");
			foreach (KeyValuePair<Object, float> d in doomed.ToList())
				if (Time.now >= d.Value - 1e-6)
				{
					doomed.Remove(d);
					Kill(d.Key);
				}
			if (nextLevel >= 0)
			{
				int level = nextLevel;
				nextLevel = -1;
				Load(level);
			}
		}

		static void Kill(Object o)
		{
			GameObject g = o as GameObject;
			if (o.dead)
				return;
			if (ReferenceEquals(g, null))
			{
				Component c = (Component)o;
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				return;
			}
			if (g.transform.parent != null)
				g.transform.parent.children.Remove(g.transform);
			foreach (GameObject d in g.Tree().ToList())
			{
				d.destroyed = true;
				scene.Remove(d);
			}
		}

		/// <summary>Runs that much game time, frame by frame, unless the game quits.</summary>
		public static void Wait(float seconds)
		{
			for (int i = (int)Math.Round(seconds / Time.frame); i > 0 && !Quitted; i--)
				Frame();
		}

		/// <summary>The key goes down in the next frame.</summary>
		public static void Key(KeyCode key) { input.Add(() => Input.down.Add(key)); }

		/// <summary>A touch at a screen pixel: it begins next frame and ends the frame after.</summary>
		public static void Touch(float x, float y)
		{
			Vector2 at = new Vector2(x, y);
			input.Add(() =>
			{
				Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = at } };
				input.Add(() => Input.touches = new[] { new Touch { phase = TouchPhase.Ended, position = at } });
			});
		}

		public static void Press(string name) { input.Add(() => Mouse(GameObject.Find(name), name, "OnMouseDown")); }

		public static void Release(string name) { input.Add(() => Mouse(GameObject.Find(name), name, "OnMouseUp")); }

		/// <summary>Mouse down on the object next frame, and up on it the frame after.</summary>
		public static void Click(string name)
		{
			input.Add(() =>
			{
				GameObject g = GameObject.Find(name);
				Mouse(g, name, "OnMouseDown");
				input.Add(() => Mouse(g, name, "OnMouseUp"));
			});
		}

		static void Mouse(GameObject g, string name, string message)
		{
			Phase(null); // Start first, for an object that this frame's input made active
			if (g == null)
				Print("error: no active object named " + name);
			else
				Deliver(g, message, null);
		}

		/// <summary>What a renderer would draw: cameras, renderers, GUI textures and texts, particles and OnGUI's drawing.</summary>
		public static string Show()
		{
			StringBuilder sb = new StringBuilder();
			List<GameObject> live = Live().ToList();
			foreach (Camera cam in live.SelectMany(g => g.components.OfType<Camera>()).Where(c => c.enabled))
				sb.AppendLine("camera " + cam.name + " " + cam.transform.position + Angle(cam.transform));
			foreach (GameObject g in live)
				foreach (Component c in g.components)
				{
					Transform t = g.transform;
					Renderer r = c as Renderer;
					if (r != null && r.enabled)
					{
						Vector3 s = t.lossyScale;
						Material m = r.material;
						sb.AppendLine("renderer " + g.name + " " + t.position + Angle(t)
							+ (s.x != 1 || s.y != 1 || s.z != 1 ? " scale " + s : "")
							+ (m.color.a < 1 ? " alpha " + Num(m.color.a) : "")
							+ (m.mainTextureScale.x != 1 || m.mainTextureScale.y != 1
								? " cell (" + Num(m.mainTextureOffset.x) + ", " + Num(m.mainTextureOffset.y) + ")" : ""));
					}
					string at = " (" + Num(t.position.x) + ", " + Num(t.position.y) + ") alpha ";
					GUITexture tex = c as GUITexture;
					if (tex != null && tex.enabled)
						sb.AppendLine("texture " + g.name + at + Num(tex.color.a)
							+ (tex.texture != null && tex.texture.name != g.name ? " " + tex.texture.name : ""));
					GUIText text = c as GUIText;
					if (text != null && text.enabled)
						sb.AppendLine("text " + text.text.Replace("\n", " ") + at + Num(text.font.material.color.a));
					if (c is TextMesh)
						sb.AppendLine("text " + ((TextMesh)c).text.Replace("\n", " "));
					if (c is ParticleSystem && ((ParticleSystem)c).IsAlive(false))
						sb.AppendLine("particles " + g.name + " " + t.position);
				}
			foreach (string d in drawn)
				sb.AppendLine("gui " + d);
			return sb.ToString();
		}

		/// <summary>The euler angles where they are not zero: a tilt or jiggle turns z, a spin turns y.</summary>
		static string Angle(Transform t)
		{
			Vector3 e = t.eulerAngles;
			for (int i = 0; i < 3; i++)
				e[i] = (float)Math.Round(e[i], 1) % 360 + 0f; // + 0 turns -0 into 0
			return e.x != 0 || e.y != 0 || e.z != 0 ? " angle " + e : "";
		}

		static string Num(float f) { return f.ToString("0.##", CultureInfo.InvariantCulture); }
	}
}
