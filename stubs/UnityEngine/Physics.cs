// Stand-in for the game engine's physics (UnityEngine): box and sphere colliders as axis-aligned boxes, rigidbody motion with bounces, contacts, raycasts, layers.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode
	{
		Force = 0,
		VelocityChange = 2,
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
		public Collider collider;
	}

	/// <summary>What a script's OnCollisionEnter gets: the other side of the contact.</summary>
	public class Collision
	{
		public Collider collider;

		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public class Collider : Component
	{
		[SerializeField]
		private bool m_Enabled = true;
		[SerializeField]
		private bool m_IsTrigger;

		public bool enabled
		{
			set { m_Enabled = value; }
		}

		public bool isTrigger
		{
			get { return m_IsTrigger; }
			set { m_IsTrigger = value; }
		}

		/// <summary>The world box around the collider.</summary>
		public virtual Bounds bounds
		{
			get { return new Bounds(transform.position, Vector3.zero); }
		}

		/// <summary>The rigidbody on this object or the nearest parent that has one.</summary>
		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.m_Parent)
				{
					Rigidbody rb = t.m_GameObject.GetComponent<Rigidbody>();
					if (rb != null)
					{
						return rb;
					}
				}
				return null;
			}
		}

		public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			float distance;
			if (!bounds.IntersectRay(ray, out distance) || distance > maxDistance)
			{
				return false;
			}
			hitInfo.point = ray.GetPoint(distance);
			hitInfo.distance = distance;
			hitInfo.collider = this;
			return true;
		}

		internal bool Live
		{
			get { return !m_Destroyed && m_Enabled && m_GameObject.activeInHierarchy && !m_GameObject.IsTemplate; }
		}

		/// <summary>The world box of a local box: rotated corners enclosed along the world axes.</summary>
		internal Bounds WorldBox(Vector3 localCenter, Vector3 localSize)
		{
			Transform t = transform;
			Vector3 s = t.lossyScale;
			Vector3 e = new Vector3(Math.Abs(localSize.x * s.x), Math.Abs(localSize.y * s.y), Math.Abs(localSize.z * s.z)) * 0.5f;
			Quaternion r = t.rotation;
			Vector3 ax = r * new Vector3(e.x, 0f, 0f);
			Vector3 ay = r * new Vector3(0f, e.y, 0f);
			Vector3 az = r * new Vector3(0f, 0f, e.z);
			Bounds b = new Bounds(t.TransformPoint(localCenter), Vector3.zero);
			b.extents = new Vector3(
				Math.Abs(ax.x) + Math.Abs(ay.x) + Math.Abs(az.x),
				Math.Abs(ax.y) + Math.Abs(ay.y) + Math.Abs(az.y),
				Math.Abs(ax.z) + Math.Abs(ay.z) + Math.Abs(az.z));
			return b;
		}
	}

	public class BoxCollider : Collider
	{
		[SerializeField]
		private Vector3 m_Center = Vector3.zero;
		[SerializeField]
		private Vector3 m_Size = Vector3.one;

		public Vector3 center
		{
			set { m_Center = value; }
		}

		public Vector3 size
		{
			set { m_Size = value; }
		}

		public override Bounds bounds
		{
			get { return WorldBox(m_Center, m_Size); }
		}
	}

	public class SphereCollider : Collider
	{
		[SerializeField]
		private Vector3 m_Center = Vector3.zero;
		[SerializeField]
		private float m_Radius = 0.5f;

		public float radius
		{
			set { m_Radius = value; }
		}

		public override Bounds bounds
		{
			get
			{
				Vector3 s = transform.lossyScale;
				float r = m_Radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
				return new Bounds(transform.TransformPoint(m_Center), new Vector3(r, r, r) * 2f);
			}
		}
	}

	public class Rigidbody : Component
	{
		[SerializeField]
		private float m_Mass = 1f;
		[SerializeField]
		private bool m_UseGravity = true;
		[SerializeField]
		private bool m_IsKinematic;
		private Vector3 m_Velocity;
		private Vector3 m_AngularVelocity;

		public float mass
		{
			get { return m_Mass; }
			set { m_Mass = value > 1e-7f ? value : 1e-7f; }
		}

		public bool useGravity
		{
			get { return m_UseGravity; }
			set { m_UseGravity = value; }
		}

		/// <summary>A kinematic body is moved only by its transform and has no velocity; a change either way starts it at rest.</summary>
		public bool isKinematic
		{
			get { return m_IsKinematic; }
			set
			{
				if (m_IsKinematic != value)
				{
					m_Velocity = Vector3.zero;
					m_AngularVelocity = Vector3.zero;
				}
				m_IsKinematic = value;
			}
		}

		public Vector3 velocity
		{
			get { return m_Velocity; }
			set { m_Velocity = value; }
		}

		/// <summary>Radians per second about each axis.</summary>
		public Vector3 angularVelocity
		{
			get { return m_AngularVelocity; }
		}

		public Vector3 position
		{
			get { return transform.position; }
		}

		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
		{
			if (!m_IsKinematic)
			{
				m_Velocity += Change(force, mode);
			}
		}

		public void AddTorque(Vector3 torque, ForceMode mode)
		{
			if (!m_IsKinematic)
			{
				m_AngularVelocity += Change(torque, mode);
			}
		}

		private Vector3 Change(Vector3 f, ForceMode mode)
		{
			switch (mode)
			{
				case ForceMode.Force:
					return f * (Time.fixedDeltaTime / m_Mass);
				default:
					return f;
			}
		}

		internal bool Live
		{
			get { return !m_Destroyed && m_GameObject.activeInHierarchy && !m_GameObject.IsTemplate; }
		}
	}

	public class CharacterJoint : Component
	{
		[SerializeField]
		private Rigidbody m_ConnectedBody;

		public Rigidbody connectedBody
		{
			get { return m_ConnectedBody; }
			set { m_ConnectedBody = value; }
		}
	}

	public struct LayerMask
	{
		private static readonly string[] names = new string[32];

		static LayerMask()
		{
			names[0] = "Default";
			names[1] = "TransparentFX";
			names[2] = "Ignore Raycast";
			names[4] = "Water";
			names[5] = "UI";
			names[8] = "Enemy";
			names[9] = "Ground";
			names[10] = "GoalKeeper";
			names[11] = "Enroll";
			names[12] = "OutsideGoal";
			names[13] = "Referee";
			names[14] = "Kickline";
		}

		/// <summary>The layer index of a layer name of the fixed table, or -1.</summary>
		public static int NameToLayer(string layerName)
		{
			return Array.IndexOf(names, layerName);
		}
	}

	public static class Physics
	{
		public const int IgnoreRaycastLayer = 1 << 2;
		public const int DefaultRaycastLayers = ~IgnoreRaycastLayer;

		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);

		/// <summary>Share of the velocity into a surface that comes back out of a bounce.</summary>
		private const float Bounciness = 0.5f;
		/// <summary>Share of the velocity along a surface kept at each touching step.</summary>
		private const float Friction = 0.95f;
		/// <summary>A bounce slower than this comes to rest.</summary>
		private const float RestSpeed = 1f;
		/// <summary>Boxes this close count as touching.</summary>
		private const float Touch = 1e-3f;

		private static HashSet<long> touching = new HashSet<long>();

		/// <summary>Nearest hit along the ray over all enabled colliders (triggers too) of the default raycast layers.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			bool found = false;
			foreach (Collider c in LiveColliders())
			{
				if (((1 << c.gameObject.layer) & DefaultRaycastLayers) == 0)
				{
					continue;
				}
				RaycastHit hit;
				if (c.Raycast(ray, out hit, maxDistance) && (!found || hit.distance < hitInfo.distance))
				{
					hitInfo = hit;
					found = true;
				}
			}
			return found;
		}

		internal static void Reset()
		{
			touching.Clear();
		}

		private static List<Collider> LiveColliders()
		{
			List<Collider> list = new List<Collider>();
			foreach (Component c in Engine.LiveComponents())
			{
				Collider col = c as Collider;
				if (col != null && col.Live)
				{
					list.Add(col);
				}
			}
			return list;
		}

		/// <summary>One fixed step: dynamic bodies move and bounce, then new overlaps send their messages.</summary>
		internal static void Step(float dt)
		{
			List<Collider> colliders = LiveColliders();
			List<KeyValuePair<Collider, Collider>> stepTouches = new List<KeyValuePair<Collider, Collider>>();
			HashSet<long> stepKeys = new HashSet<long>();
			foreach (Component c in Engine.LiveComponents())
			{
				Rigidbody rb = c as Rigidbody;
				if (rb == null || !rb.Live)
				{
					continue;
				}
				if (rb.isKinematic)
				{
					continue;
				}
				if (rb.useGravity)
				{
					rb.velocity += gravity * dt;
				}
				Transform t = rb.transform;
				Vector3 w = rb.angularVelocity;
				if (w.sqrMagnitude > 1e-12f)
				{
					t.rotation = Quaternion.AngleAxis(w.magnitude * dt * Mathf.Rad2Deg, w) * t.rotation;
				}
				// The move is cut into pieces no longer than the body's half size, so that it does not
				// pass through thin colliders within one step.
				float half = float.PositiveInfinity;
				foreach (Collider own in colliders)
				{
					if (own.attachedRigidbody == rb)
					{
						Vector3 e = own.bounds.extents;
						half = Math.Min(half, Math.Min(e.x, Math.Min(e.y, e.z)));
					}
				}
				float distance = rb.velocity.magnitude * dt;
				int pieces = float.IsInfinity(half) ? 1 : Math.Min(32, Math.Max(1, (int)Math.Ceiling(distance / Math.Max(half, 0.01f))));
				for (int i = 0; i < pieces; i++)
				{
					t.position += rb.velocity * (dt / pieces);
					Bounce(rb, colliders);
					if (pieces > 1)
					{
						Touches(rb, colliders, stepTouches, stepKeys);
					}
				}
			}
			Contacts(colliders, stepTouches, stepKeys);
		}

		/// <summary>Records the pairs the body touches part way through its move.</summary>
		private static void Touches(Rigidbody rb, List<Collider> colliders, List<KeyValuePair<Collider, Collider>> pairs, HashSet<long> keys)
		{
			foreach (Collider own in colliders)
			{
				if (own.attachedRigidbody != rb)
				{
					continue;
				}
				Bounds a = own.bounds;
				a.extents += new Vector3(Touch, Touch, Touch);
				foreach (Collider other in colliders)
				{
					if (other.attachedRigidbody == rb || other.gameObject == own.gameObject || !a.Intersects(other.bounds))
					{
						continue;
					}
					if (keys.Add(Key(own, other)))
					{
						pairs.Add(new KeyValuePair<Collider, Collider>(own, other));
					}
				}
			}
		}

		/// <summary>Pushes a dynamic body out of the solid colliders it runs into and reflects its velocity.</summary>
		private static void Bounce(Rigidbody rb, List<Collider> colliders)
		{
			foreach (Collider own in colliders)
			{
				if (own.isTrigger || own.attachedRigidbody != rb)
				{
					continue;
				}
				foreach (Collider other in colliders)
				{
					if (other.isTrigger || other == own || other.attachedRigidbody == rb || !own.Live || !other.Live)
					{
						continue;
					}
					Bounds a = own.bounds;
					Bounds b = other.bounds;
					int axis = -1;
					float least = float.PositiveInfinity;
					for (int i = 0; i < 3; i++)
					{
						float overlap = Math.Min(a.max[i], b.max[i]) - Math.Max(a.min[i], b.min[i]);
						if (overlap <= 0f)
						{
							axis = -1;
							break;
						}
						if (overlap < least)
						{
							least = overlap;
							axis = i;
						}
					}
					if (axis < 0)
					{
						continue;
					}
					float side = a.center[axis] < b.center[axis] ? -1f : 1f;
					Vector3 push = Vector3.zero;
					push[axis] = side * least;
					rb.transform.position += push;
					Vector3 v = rb.velocity;
					if (v[axis] * side < 0f)
					{
						float back = -v[axis] * Bounciness;
						v[axis] = Math.Abs(back) < RestSpeed ? 0f : back;
					}
					for (int i = 0; i < 3; i++)
					{
						if (i != axis)
						{
							v[i] *= Friction;
						}
					}
					rb.velocity = v;
				}
			}
		}

		private static long Key(Collider a, Collider b)
		{
			int lo = Math.Min(a.m_Order, b.m_Order), hi = Math.Max(a.m_Order, b.m_Order);
			return ((long)lo << 32) | (uint)hi;
		}

		/// <summary>
		/// Pairs of colliders (one with a rigidbody) that touch now (or touched during a body's move)
		/// but did not last step send OnTriggerEnter (either is a trigger) or OnCollisionEnter to both
		/// objects.
		/// </summary>
		private static void Contacts(List<Collider> colliders, List<KeyValuePair<Collider, Collider>> stepTouches, HashSet<long> stepKeys)
		{
			HashSet<long> now = new HashSet<long>(stepKeys);
			List<KeyValuePair<Collider, Collider>> begun = new List<KeyValuePair<Collider, Collider>>();
			foreach (KeyValuePair<Collider, Collider> pair in stepTouches)
			{
				if (!touching.Contains(Key(pair.Key, pair.Value)))
				{
					begun.Add(pair);
				}
			}
			Bounds[] boxes = new Bounds[colliders.Count];
			Rigidbody[] bodies = new Rigidbody[colliders.Count];
			for (int i = 0; i < colliders.Count; i++)
			{
				boxes[i] = colliders[i].bounds;
				bodies[i] = colliders[i].attachedRigidbody;
			}
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					if (bodies[i] == null && bodies[j] == null)
					{
						continue;
					}
					if (bodies[i] == bodies[j] || colliders[i].gameObject == colliders[j].gameObject)
					{
						continue;
					}
					Bounds a = boxes[i];
					Bounds b = boxes[j];
					a.extents += new Vector3(Touch, Touch, Touch);
					if (!a.Intersects(b))
					{
						continue;
					}
					long key = Key(colliders[i], colliders[j]);
					if (now.Add(key) && !touching.Contains(key))
					{
						begun.Add(new KeyValuePair<Collider, Collider>(colliders[i], colliders[j]));
					}
				}
			}
			touching = now;
			foreach (KeyValuePair<Collider, Collider> pair in begun)
			{
				Collider a = pair.Key, b = pair.Value;
				if (!a.Live || !b.Live)
				{
					continue;
				}
				if (a.isTrigger || b.isTrigger)
				{
					Send(a, "OnTriggerEnter", b);
					Send(b, "OnTriggerEnter", a);
				}
				else
				{
					Send(a, "OnCollisionEnter", new Collision { collider = b });
					Send(b, "OnCollisionEnter", new Collision { collider = a });
				}
			}
		}

		/// <summary>Sends to the collider's object, and to its rigidbody's object when that is another one.</summary>
		private static void Send(Collider target, string message, object arg)
		{
			GameObject go = target.gameObject;
			Messages.CallWithArg(go, message, arg);
			Rigidbody rb = target.attachedRigidbody;
			if (rb != null && rb.gameObject != go && !rb.m_Destroyed)
			{
				Messages.CallWithArg(rb.gameObject, message, arg);
			}
		}
	}
}
