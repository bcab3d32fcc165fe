// Stand-in for the game engine's object model (UnityEngine): Object, GameObject, Component, Behaviour, Instantiate/Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public sealed class HideInInspector : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}

	/// <summary>
	/// Only DontRequireReceiver is defined here; Unity's enum also has RequireReceiver, with value
	/// 0.
	/// </summary>
	public enum SendMessageOptions
	{
		DontRequireReceiver = 1,
	}

	/// <summary>
	/// Base of everything the engine owns. A destroyed object compares equal to null and tests false.
	/// </summary>
	public class Object
	{
		internal string m_Name = string.Empty;
		internal bool m_Destroyed;

		public virtual string name
		{
			get { return m_Name; }
			set { m_Name = value; }
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.m_Destroyed;
			bool bNull = (object)b == null || b.m_Destroyed;
			if (aNull || bNull)
			{
				return aNull && bNull;
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		/// <summary>The same object, or null for a destroyed one.</summary>
		public override bool Equals(object other)
		{
			return other == null ? m_Destroyed : ReferenceEquals(this, other);
		}

		public override int GetHashCode()
		{
			return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
		}

		// ---- copies ----

		public static Object Instantiate(Object original)
		{
			return Cloner.Clone(original, false, Vector3.zero, Quaternion.identity);
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			return (T)Cloner.Clone(original, true, position, rotation);
		}

		// ---- destruction ----

		/// <summary>Destroys the object at the end of the current frame.</summary>
		public static void Destroy(Object obj)
		{
			if (obj == null)
			{
				return;
			}
			Engine.ScheduleDestroy(obj);
		}

		/// <summary>Destroys the object at once.</summary>
		public static void DestroyImmediate(Object obj)
		{
			if (obj == null)
			{
				return;
			}
			Engine.DestroyNow(obj);
		}

		// ---- lookups ----

		public static Object FindObjectOfType(Type type)
		{
			foreach (Component c in Engine.LiveComponents())
			{
				if (type.IsInstanceOfType(c) && c.m_GameObject.activeInHierarchy)
				{
					return c;
				}
			}
			return null;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return (T)FindObjectOfType(typeof(T));
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (Component c in Engine.LiveComponents())
			{
				if (type.IsInstanceOfType(c) && c.m_GameObject.activeInHierarchy)
				{
					found.Add(c);
				}
			}
			return found.ToArray();
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			List<T> found = new List<T>();
			foreach (Object o in FindObjectsOfType(typeof(T)))
			{
				found.Add((T)o);
			}
			return found.ToArray();
		}
	}

	public sealed class GameObject : Object
	{
		internal Transform m_Transform;
		internal List<Component> m_Components = new List<Component>();
		internal bool m_ActiveSelf = true;
		internal string m_Tag = "Untagged";
		internal int m_Layer;
		/// <summary>Marked by Resources.Register: a prefab template that never runs.</summary>
		internal bool m_Template;
		/// <summary>Whether the engine has brought this object's components to life (awake and enabled).</summary>
		internal bool m_LifeActive;

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name) : this(name, !Engine.building)
		{
		}

		internal GameObject(string name, bool lifeActive)
		{
			m_Name = name;
			m_LifeActive = lifeActive;
			Engine.AddObject(this);
			m_Transform = new Transform();
			Engine.AttachComponent(this, m_Transform);
		}

		public Transform transform { get { return m_Transform; } }

		public string tag
		{
			get { return m_Tag; }
			set { m_Tag = value; }
		}

		public int layer
		{
			get { return m_Layer; }
			set { m_Layer = value; }
		}

		public bool CompareTag(string tag)
		{
			return m_Tag == tag;
		}

		public bool activeSelf { get { return m_ActiveSelf; } }

		public bool activeInHierarchy
		{
			get
			{
				if (!m_ActiveSelf || m_Destroyed)
				{
					return false;
				}
				Transform p = m_Transform.m_Parent;
				return p == null || p.m_GameObject.activeInHierarchy;
			}
		}

		/// <summary>The old name: whether the object is active in the hierarchy.</summary>
		public bool active
		{
			get { return activeInHierarchy; }
		}

		public void SetActive(bool value)
		{
			if (m_ActiveSelf == value)
			{
				return;
			}
			m_ActiveSelf = value;
			Engine.RefreshActive(this);
		}

		/// <summary>Sets this object and every child below it active or inactive.</summary>
		public void SetActiveRecursively(bool state)
		{
			foreach (GameObject go in Engine.Subtree(this))
			{
				go.m_ActiveSelf = state;
			}
			Engine.RefreshActive(this);
		}

		internal bool IsTemplate
		{
			get
			{
				for (Transform t = m_Transform; t != null; t = t.m_Parent)
				{
					if (t.m_GameObject.m_Template)
					{
						return true;
					}
				}
				return false;
			}
		}

		// ---- components ----

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type componentType)
		{
			if (componentType == typeof(Transform))
			{
				return m_Transform;
			}
			Component c = (Component)Activator.CreateInstance(componentType, true);
			Engine.AttachComponent(this, c);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in m_Components)
			{
				if (!c.m_Destroyed && c is T)
				{
					return (T)(object)c;
				}
			}
			return default(T);
		}

		public T[] GetComponents<T>()
		{
			List<T> found = new List<T>();
			foreach (Component c in m_Components)
			{
				if (!c.m_Destroyed && c is T)
				{
					found.Add((T)(object)c);
				}
			}
			return found.ToArray();
		}

		public T GetComponentInChildren<T>()
		{
			foreach (GameObject go in Engine.Subtree(this))
			{
				if (!go.activeInHierarchy)
				{
					continue;
				}
				T c = go.GetComponent<T>();
				if (c != null)
				{
					return c;
				}
			}
			return default(T);
		}

		public T[] GetComponentsInChildren<T>()
		{
			List<T> found = new List<T>();
			foreach (GameObject go in Engine.Subtree(this))
			{
				if (!go.activeInHierarchy)
				{
					continue;
				}
				found.AddRange(go.GetComponents<T>());
			}
			return found.ToArray();
		}

		public Camera camera { get { return GetComponent<Camera>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		// ---- messages ----

		/// <summary>Calls the method of that name (public or private) on every script of this object; none need answer.</summary>
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			Messages.Send(this, methodName, value);
		}

		// ---- lookups ----

		/// <summary>
		/// The first active object with that name; a name with '/' is a path (first part an object,
		/// the rest its children).
		/// </summary>
		public static GameObject Find(string name)
		{
			// The leading '/' is stripped, so "/Hand" also finds a Hand that has a parent; in
			// Unity a leading '/' means the object must have no parent.
			string path = name.TrimStart('/');
			int slash = path.IndexOf('/');
			string first = slash < 0 ? path : path.Substring(0, slash);
			foreach (GameObject go in Engine.LiveObjects())
			{
				if (go.m_Name != first || !go.activeInHierarchy)
				{
					continue;
				}
				if (slash < 0)
				{
					return go;
				}
				Transform t = go.m_Transform.Find(path.Substring(slash + 1));
				if (t != null && t.m_GameObject.activeInHierarchy)
				{
					return t.m_GameObject;
				}
			}
			return null;
		}
	}

	public class Component : Object
	{
		internal GameObject m_GameObject;
		internal int m_Order;
		internal bool m_Awoken;
		internal bool m_Started;
		internal bool m_EnabledNotified;

		public GameObject gameObject { get { return m_GameObject; } }
		public Transform transform { get { return m_GameObject.m_Transform; } }

		public override string name
		{
			get { return m_GameObject != null ? m_GameObject.name : m_Name; }
			set
			{
				if (m_GameObject != null)
				{
					m_GameObject.name = value;
				}
			}
		}

		public string tag
		{
			get { return m_GameObject.tag; }
		}

		public T GetComponent<T>() { return m_GameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return m_GameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() { return m_GameObject.GetComponentsInChildren<T>(); }

		/// <summary>The old shortcut for the object's active state.</summary>
		public bool active
		{
			get { return m_GameObject.active; }
		}

		public Camera camera { get { return m_GameObject.camera; } }
		public Rigidbody rigidbody { get { return m_GameObject.rigidbody; } }

		// Engine hooks; scripts answer them with their messages.
		internal virtual void EngineAwake() { }
		internal virtual void EngineEnable() { }
		internal virtual void EngineDisable() { }
		internal virtual void EngineStart() { }
		internal virtual void EngineDestroy() { }
		/// <summary>Called on a fresh copy after its serialized fields were copied from source.</summary>
		internal virtual void EngineCopied(Component source) { }
	}

	public class Behaviour : Component
	{
		[SerializeField]
		private bool m_Enabled = true;

		public bool enabled
		{
			get { return m_Enabled; }
			set
			{
				if (m_Enabled == value)
				{
					return;
				}
				m_Enabled = value;
				Engine.EnabledChanged(this);
			}
		}
	}

	/// <summary>Instantiate: copies a hierarchy, remapping references that point inside it.</summary>
	internal static class Cloner
	{
		private static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();

		public static Object Clone(Object original, bool setPose, Vector3 position, Quaternion rotation)
		{
			if (original == null)
			{
				throw new ArgumentException("The Object you want to instantiate is null.");
			}
			GameObject srcRoot = original as GameObject;
			if (srcRoot == null && original is Component)
			{
				srcRoot = ((Component)original).m_GameObject;
			}
			if (srcRoot == null)
			{
				// An asset (material, clip, text...): a shallow copy.
				Object copy = (Object)CloneMemberwise(original);
				copy.m_Name = original.m_Name + "(Clone)";
				return copy;
			}

			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
			GameObject dstRoot = CloneTree(srcRoot, null, map, pairs);
			foreach (KeyValuePair<Component, Component> pair in pairs)
			{
				CopyFields(pair.Key, pair.Value, map);
			}
			foreach (KeyValuePair<Component, Component> pair in pairs)
			{
				Engine.FillEmptyFields(pair.Value);
				pair.Value.EngineCopied(pair.Key);
			}
			dstRoot.m_Name = srcRoot.m_Name + "(Clone)";
			if (setPose)
			{
				dstRoot.m_Transform.position = position;
				dstRoot.m_Transform.rotation = rotation;
			}
			Engine.RefreshActive(dstRoot);
			return (Object)map[original];
		}

		private static GameObject CloneTree(GameObject src, Transform parentCopy, Dictionary<object, object> map, List<KeyValuePair<Component, Component>> pairs)
		{
			GameObject dst = new GameObject(src.m_Name, false);
			dst.m_ActiveSelf = src.m_ActiveSelf;
			dst.m_Tag = src.m_Tag;
			dst.m_Layer = src.m_Layer;
			map[src] = dst;
			map[src.m_Transform] = dst.m_Transform;
			dst.m_Transform.CopyLocalPose(src.m_Transform);
			if (parentCopy != null)
			{
				dst.m_Transform.AttachTo(parentCopy);
			}
			foreach (Component c in src.m_Components.ToArray())
			{
				if (c is Transform || c.m_Destroyed)
				{
					continue;
				}
				Component nc = (Component)Activator.CreateInstance(c.GetType(), true);
				Engine.AttachComponent(dst, nc);
				map[c] = nc;
				pairs.Add(new KeyValuePair<Component, Component>(c, nc));
			}
			foreach (Transform child in src.m_Transform.m_Children.ToArray())
			{
				if (!child.m_GameObject.m_Destroyed)
				{
					CloneTree(child.m_GameObject, dst.m_Transform, map, pairs);
				}
			}
			return dst;
		}

		/// <summary>The fields the engine's serializer keeps: public or [SerializeField], not [NonSerialized], readonly, static or delegates.</summary>
		internal static FieldInfo[] SerializedFields(Type type)
		{
			FieldInfo[] cached;
			if (fieldCache.TryGetValue(type, out cached))
			{
				return cached;
			}
			List<FieldInfo> list = new List<FieldInfo>();
			for (Type t = type; t != null && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || typeof(Delegate).IsAssignableFrom(f.FieldType))
					{
						continue;
					}
					if (f.IsPublic || f.IsDefined(typeof(SerializeField), true))
					{
						list.Add(f);
					}
				}
			}
			cached = list.ToArray();
			fieldCache[type] = cached;
			return cached;
		}

		private static void CopyFields(object src, object dst, Dictionary<object, object> map)
		{
			foreach (FieldInfo f in SerializedFields(src.GetType()))
			{
				f.SetValue(dst, MapValue(f.GetValue(src), map, 0));
			}
		}

		private static object MapValue(object value, Dictionary<object, object> map, int depth)
		{
			if (value == null)
			{
				return null;
			}
			Type t = value.GetType();
			if (t.IsValueType || value is string)
			{
				return value;
			}
			Object uo = value as Object;
			if ((object)uo != null)
			{
				object mapped;
				return map.TryGetValue(uo, out mapped) ? mapped : value;
			}
			if (t.IsArray)
			{
				Array src = (Array)value;
				Array dst = Array.CreateInstance(t.GetElementType(), src.Length);
				for (int i = 0; i < src.Length; i++)
				{
					dst.SetValue(MapValue(src.GetValue(i), map, depth + 1), i);
				}
				return dst;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList src = (IList)value;
				IList dst = (IList)Activator.CreateInstance(t);
				foreach (object item in src)
				{
					dst.Add(MapValue(item, map, depth + 1));
				}
				return dst;
			}
			if (depth < 7 && t.IsDefined(typeof(SerializableAttribute), false) && !t.IsGenericType && t.Namespace != "System" && (t.Namespace == null || !t.Namespace.StartsWith("System.")))
			{
				object dst = CloneMemberwise(value);
				foreach (FieldInfo f in SerializedFields(t))
				{
					f.SetValue(dst, MapValue(f.GetValue(value), map, depth + 1));
				}
				return dst;
			}
			// A reference of any other type, such as a Dictionary or a class without
			// [Serializable], is shared between the original and the copy. Unity does not
			// serialize such fields, so its copy keeps the value the new instance was built with.
			return value;
		}

		private static readonly MethodInfo memberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

		private static object CloneMemberwise(object o)
		{
			return memberwiseClone.Invoke(o, null);
		}
	}
}
