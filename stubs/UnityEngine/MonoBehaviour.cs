// Stand-in for the game engine's MonoBehaviour (UnityEngine): script messages found by name, SendMessage, coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal List<Coroutine> m_Coroutines = new List<Coroutine>();

		internal override void EngineAwake() { Messages.Call(this, "Awake"); }
		internal override void EngineEnable() { Messages.Call(this, "OnEnable"); }
		internal override void EngineDisable() { Messages.Call(this, "OnDisable"); }
		internal override void EngineDestroy() { Messages.Call(this, "OnDestroy"); }

		internal override void EngineStart()
		{
			// Start may itself be a coroutine.
			IEnumerator routine = Messages.Call(this, "Start") as IEnumerator;
			if (routine != null)
			{
				StartCoroutine(routine);
			}
		}

		/// <summary>Runs the routine up to its first yield now, then on later frames.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (routine == null)
			{
				return null;
			}
			if (m_Destroyed || !m_GameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine(this, routine);
			m_Coroutines.Add(co);
			Engine.AddCoroutine(co);
			co.Step();
			return co;
		}

		public void StopAllCoroutines()
		{
			foreach (Coroutine co in m_Coroutines.ToArray())
			{
				co.Stop();
			}
		}
	}

	public class YieldInstruction
	{
	}

	/// <summary>Suspends a coroutine for the given seconds of game time.</summary>
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float m_Seconds;

		public WaitForSeconds(float seconds)
		{
			m_Seconds = seconds;
		}
	}

	/// <summary>A running coroutine: a stack of nested routines and what the top one waits for.</summary>
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		private Stack<IEnumerator> stack = new Stack<IEnumerator>();
		private double resumeTime = -1;
		private Coroutine waitFor;
		internal bool done;
		internal int lastStepFrame = -1;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			stack.Push(routine);
		}

		internal void Stop()
		{
			done = true;
			owner.m_Coroutines.Remove(this);
		}

		/// <summary>Whether the routine may go on this frame.</summary>
		internal bool Ready
		{
			get
			{
				if (done || lastStepFrame == Time.frameCount)
				{
					return false;
				}
				if (waitFor != null)
				{
					return waitFor.done;
				}
				return resumeTime < 0 || Time.preciseTime + 1e-6 >= resumeTime;
			}
		}

		internal void Step()
		{
			lastStepFrame = Time.frameCount;
			waitFor = null;
			resumeTime = -1;
			while (!done && stack.Count > 0)
			{
				IEnumerator top = stack.Peek();
				bool more;
				try
				{
					more = top.MoveNext();
				}
				catch (Exception e)
				{
					Debug.LogException(e);
					Stop();
					return;
				}
				if (!more)
				{
					stack.Pop();
					continue;
				}
				object current = top.Current;
				IEnumerator nested = current as IEnumerator;
				if (nested != null)
				{
					stack.Push(nested);
					continue;
				}
				WaitForSeconds wait = current as WaitForSeconds;
				if (wait != null)
				{
					resumeTime = Time.preciseTime + wait.m_Seconds;
				}
				Coroutine other = current as Coroutine;
				if (other != null && !other.done)
				{
					waitFor = other;
				}
				return;
			}
			if (!done)
			{
				Stop();
			}
		}
	}

	/// <summary>Finds and calls script methods by name, as the engine's messages do.</summary>
	internal static class Messages
	{
		private static readonly Dictionary<Type, Dictionary<string, MethodInfo[]>> cache = new Dictionary<Type, Dictionary<string, MethodInfo[]>>();

		/// <summary>Methods of that name with at most one parameter, declared on the type or its bases (most derived first).</summary>
		internal static MethodInfo[] Find(Type type, string name)
		{
			Dictionary<string, MethodInfo[]> byName;
			if (!cache.TryGetValue(type, out byName))
			{
				byName = new Dictionary<string, MethodInfo[]>();
				cache[type] = byName;
			}
			MethodInfo[] found;
			if (byName.TryGetValue(name, out found))
			{
				return found;
			}
			List<MethodInfo> list = new List<MethodInfo>();
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition)
					{
						list.Add(m);
					}
				}
			}
			found = list.ToArray();
			byName[name] = found;
			return found;
		}

		/// <summary>Calls the parameterless message, if the script has it; returns what it returned.</summary>
		internal static object Call(MonoBehaviour mb, string name)
		{
			foreach (MethodInfo m in Find(mb.GetType(), name))
			{
				if (m.GetParameters().Length == 0)
				{
					return Invoke(mb, m, null);
				}
			}
			return null;
		}

		/// <summary>Calls a one-argument message (or its parameterless form) on every script of the object.</summary>
		internal static void CallWithArg(GameObject go, string name, object arg)
		{
			foreach (Component c in go.m_Components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null || mb.m_Destroyed)
				{
					continue;
				}
				MethodInfo best = null;
				foreach (MethodInfo m in Find(mb.GetType(), name))
				{
					ParameterInfo[] ps = m.GetParameters();
					if (ps.Length == 1 && ps[0].ParameterType.IsInstanceOfType(arg))
					{
						best = m;
						break;
					}
					if (ps.Length == 0 && best == null)
					{
						best = m;
					}
				}
				if (best != null)
				{
					Invoke(mb, best, best.GetParameters().Length == 1 ? new object[] { arg } : null);
				}
			}
		}

		internal static void Send(GameObject go, string name, object value)
		{
			foreach (Component c in go.m_Components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null || mb.m_Destroyed)
				{
					continue;
				}
				MethodInfo chosen = null;
				object[] args = null;
				foreach (MethodInfo m in Find(mb.GetType(), name))
				{
					ParameterInfo[] ps = m.GetParameters();
					object converted;
					if (ps.Length == 1 && TryConvert(value, ps[0].ParameterType, out converted))
					{
						chosen = m;
						args = new object[] { converted };
						if (value != null)
						{
							break;
						}
					}
					else if (ps.Length == 0 && (chosen == null || value == null))
					{
						chosen = m;
						args = null;
						if (value == null)
						{
							break;
						}
					}
				}
				if (chosen != null)
				{
					Invoke(mb, chosen, args);
				}
			}
		}

		/// <summary>Sends an animation event: the argument is taken for the receiver's parameter type.</summary>
		internal static void SendEvent(GameObject go, AnimationEvent e)
		{
			bool received = false;
			foreach (Component c in go.m_Components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null || mb.m_Destroyed)
				{
					continue;
				}
				MethodInfo[] ms = Find(mb.GetType(), e.functionName);
				if (ms.Length == 0)
				{
					continue;
				}
				MethodInfo m = ms[0];
				ParameterInfo[] ps = m.GetParameters();
				object[] args = null;
				if (ps.Length == 1)
				{
					Type pt = ps[0].ParameterType;
					object arg;
					if (pt == typeof(string))
					{
						arg = e.stringParameter;
					}
					else if (pt == typeof(float))
					{
						arg = e.floatParameter;
					}
					else if (pt == typeof(int))
					{
						arg = e.intParameter;
					}
					else if (pt.IsEnum)
					{
						arg = !string.IsNullOrEmpty(e.stringParameter) ? Enum.Parse(pt, e.stringParameter) : Enum.ToObject(pt, e.intParameter);
					}
					else if (pt == typeof(AnimationEvent))
					{
						arg = e;
					}
					else
					{
						// Any other parameter type gets null, or the default value of a value
						// type; Unity passes the event's object reference to a parameter of a
						// UnityEngine.Object type, which this stub never does.
						arg = pt.IsValueType ? Activator.CreateInstance(pt) : null;
					}
					args = new object[] { arg };
				}
				received = true;
				Invoke(mb, m, args);
			}
			if (!received)
			{
				Debug.LogError("AnimationEvent '" + e.functionName + "' on object '" + go.name + "' has no receiver!");
			}
		}

		private static bool TryConvert(object value, Type type, out object converted)
		{
			converted = null;
			if (value == null)
			{
				if (type.IsValueType)
				{
					converted = Activator.CreateInstance(type);
				}
				return true;
			}
			if (type.IsInstanceOfType(value))
			{
				converted = value;
				return true;
			}
			try
			{
				if (type.IsEnum)
				{
					converted = value is string ? Enum.Parse(type, (string)value) : Enum.ToObject(type, value);
					return true;
				}
				if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(type))
				{
					converted = Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
					return true;
				}
			}
			catch (Exception)
			{
			}
			return false;
		}

		private static object Invoke(MonoBehaviour mb, MethodInfo m, object[] args)
		{
			try
			{
				return m.Invoke(mb, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException ?? e);
				return null;
			}
		}
	}
}
