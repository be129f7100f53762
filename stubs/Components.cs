// Stand-in for the Unity 4 engine (not the engine): the built-in components, assets and the box
// physics that the game's scripts use. Nothing is drawn and no sound is played: sounds print.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public bool orthographic;
		public float orthographicSize = 5;
		public float fieldOfView = 60;

		/// <summary>The active, enabled camera on an object tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				return Host.Live().Where(g => g.tag == "MainCamera").Select(g => g.GetComponent<Camera>())
					.FirstOrDefault(c => c != null && c.enabled);
			}
		}
	}

	public class Texture : Object { }

	public class Texture2D : Texture { }

	public class AudioClip : Object { }

	public class Material : Object
	{
		public Color color = Color.white;
		public Vector2 mainTextureOffset;
		public Vector2 mainTextureScale = new Vector2(1, 1);

		internal Material Copy() { return (Material)MemberwiseClone(); }
	}

	public class Font : Object
	{
		/// <summary>The one font that every text uses.</summary>
		internal static Font shared;

		public Material material = new Material { name = "Font Material" };
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();

		internal override Component Clone()
		{
			Renderer r = (Renderer)base.Clone();
			r.material = material.Copy();
			return r;
		}
	}

	public class MeshRenderer : Renderer { }

	public class GUIText : Behaviour
	{
		public string text = "";

		public Font font { get { return Font.shared ?? (Font.shared = new Font { name = "Default Font" }); } }
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Color color = Color.white;
		public Rect pixelInset { get; set; }

		/// <summary>Whether a screen point lies in the inset, placed by the position in screen fractions.</summary>
		public bool HitTest(Vector3 point)
		{
			Vector3 p = transform.position;
			float x = p.x * Screen.width + pixelInset.x, y = p.y * Screen.height + pixelInset.y;
			return point.x >= x && point.x <= x + pixelInset.width && point.y >= y && point.y <= y + pixelInset.height;
		}
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		public void Play() { Host.Print("sound: " + clip.name); }

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { Host.Print("sound: " + clip.name); }
	}

	/// <summary>Plays from Awake, and is alive while it plays: for ever if it loops, else for its duration.</summary>
	public class ParticleSystem : Component
	{
		bool playing;
		double startedAt;

		public bool loop;
		public float duration = 1;
		public bool enableEmission { get; set; }

		public ParticleSystem() { enableEmission = true; }

		internal override void Awake() { Play(false); }

		IEnumerable<ParticleSystem> Systems(bool withChildren)
		{
			return withChildren ? GetComponentsInChildren<ParticleSystem>() : new[] { this };
		}

		public void Play(bool withChildren)
		{
			foreach (ParticleSystem ps in Systems(withChildren))
			{
				ps.playing = true;
				ps.startedAt = Time.now;
			}
		}

		public void Stop(bool withChildren)
		{
			foreach (ParticleSystem ps in Systems(withChildren))
				ps.playing = false;
		}

		public bool IsAlive(bool withChildren)
		{
			return Systems(withChildren).Any(ps => ps.playing && (ps.loop || Time.now - ps.startedAt < ps.duration));
		}
	}

	public class Collider : Component
	{
		public bool isTrigger;

		internal virtual Vector3 Size { get { return new Vector3(1, 1, 1); } }

		internal Vector3 Min { get { return transform.position - Half; } }
		internal Vector3 Max { get { return transform.position + Half; } }

		Vector3 Half
		{
			get
			{
				Vector3 s = Vector3.Scale(transform.lossyScale, Size) / 2;
				return new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z));
			}
		}

		/// <summary>The Rigidbody or CharacterController on its object or a parent.</summary>
		internal Component Body
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					Component body = (Component)t.GetComponent<Rigidbody>() ?? t.GetComponent<CharacterController>();
					if (body != null)
						return body;
				}
				return null;
			}
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1, 1, 1);

		internal override Vector3 Size { get { return size; } }
	}

	public class CharacterController : Collider
	{
		internal override Vector3 Size { get { return new Vector3(1, 2, 1); } }

		/// <summary>
		/// Moves axis by axis, in steps no longer than the thinnest solid so that none is skipped; an axis
		/// that would carry it into a solid collider stops there, and counts as a contact.
		/// </summary>
		public void Move(Vector3 motion)
		{
			for (int axis = 0; axis < 3; axis++)
			{
				float thinnest = Physics.Solids(this).Select(s => s.Max[axis] - s.Min[axis]).DefaultIfEmpty(1).Min();
				int steps = (int)Math.Ceiling(Math.Abs(motion[axis]) / thinnest);
				for (int step = 0; step < steps; step++)
				{
					Vector3 from = transform.position, to = from;
					to[axis] += motion[axis] / steps;
					List<Collider> before = Physics.Solids(this).Where(s => Physics.Overlap(this, s)).ToList();
					transform.position = to;
					List<Collider> hit = Physics.Solids(this).Where(s => !before.Contains(s) && Physics.Overlap(this, s)).ToList();
					if (hit.Count == 0)
						continue;
					transform.position = from;
					foreach (Collider s in hit)
						Physics.touching.Add(Physics.Pair(this, s));
					break;
				}
			}
		}
	}

	/// <summary>Moves by its velocity each frame; a force adds force x deltaTime (mass 1, no gravity).</summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity;

		public void AddForce(Vector3 force) { velocity += force * Time.deltaTime; }
	}

	public class Collision
	{
		public GameObject gameObject { get; internal set; }
	}

	public static class Physics
	{
		static readonly HashSet<KeyValuePair<int, int>> ignored = new HashSet<KeyValuePair<int, int>>();
		internal static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();
		static HashSet<Tuple<Collider, Collider>> previous = new HashSet<Tuple<Collider, Collider>>();

		public static void IgnoreLayerCollision(int layer1, int layer2)
		{
			ignored.Add(new KeyValuePair<int, int>(Math.Min(layer1, layer2), Math.Max(layer1, layer2)));
		}

		internal static void Reset()
		{
			touching.Clear();
			previous.Clear();
		}

		static IEnumerable<Collider> All() { return Host.Live().SelectMany(g => g.components.OfType<Collider>()).ToList(); }

		internal static Tuple<Collider, Collider> Pair(Collider a, Collider b) { return a.id < b.id ? Tuple.Create(a, b) : Tuple.Create(b, a); }

		/// <summary>At least one has a body, they do not share it, and their layers are not ignored.</summary>
		internal static bool Meet(Collider a, Collider b)
		{
			Component ba = a.Body, bb = b.Body;
			int la = a.gameObject.layer, lb = b.gameObject.layer;
			return (ba != null || bb != null) && ba != bb
				&& !ignored.Contains(new KeyValuePair<int, int>(Math.Min(la, lb), Math.Max(la, lb)));
		}

		internal static bool Overlap(Collider a, Collider b)
		{
			Vector3 amin = a.Min, amax = a.Max, bmin = b.Min, bmax = b.Max;
			for (int i = 0; i < 3; i++)
				if (amin[i] >= bmax[i] || bmin[i] >= amax[i])
					return false;
			return true;
		}

		internal static IEnumerable<Collider> Solids(Collider mover)
		{
			return All().Where(c => c != mover && !c.isTrigger && Meet(mover, c));
		}

		/// <summary>Moves bodies, then sends the enter messages for pairs that began to overlap or touch.</summary>
		internal static void Step()
		{
			foreach (Rigidbody body in Host.Live().SelectMany(g => g.components.OfType<Rigidbody>()).ToList())
				body.transform.position += body.velocity * Time.deltaTime;
			List<Collider> all = All().ToList();
			HashSet<Tuple<Collider, Collider>> current = new HashSet<Tuple<Collider, Collider>>(touching.Where(p => all.Contains(p.Item1) && all.Contains(p.Item2)));
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
					if (Meet(all[i], all[j]) && Overlap(all[i], all[j]))
						current.Add(Pair(all[i], all[j]));
			touching = new HashSet<Tuple<Collider, Collider>>();
			foreach (Tuple<Collider, Collider> p in current.ToList())
				if (!previous.Contains(p))
					Enter(p.Item1, p.Item2);
			previous = current;
		}

		static void Enter(Collider a, Collider b)
		{
			if (a.isTrigger || b.isTrigger)
			{
				Host.Deliver(a.gameObject, "OnTriggerEnter", b);
				Host.Deliver(b.gameObject, "OnTriggerEnter", a);
			}
			else
			{
				Host.Deliver(a.gameObject, "OnCollisionEnter", new Collision { gameObject = b.gameObject });
				Host.Deliver(b.gameObject, "OnCollisionEnter", new Collision { gameObject = a.gameObject });
			}
		}

		/// <summary>Every active collider whose box comes within radius of the centre.</summary>
		public static Collider[] OverlapSphere(Vector3 center, float radius)
		{
			return All().Where(c =>
			{
				Vector3 min = c.Min, max = c.Max, d = Vector3.zero;
				for (int i = 0; i < 3; i++)
					d[i] = Math.Max(Math.Max(min[i] - center[i], 0), center[i] - max[i]);
				return d.magnitude <= radius;
			}).ToArray();
		}
	}
}
