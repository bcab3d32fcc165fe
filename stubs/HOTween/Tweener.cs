// Stand-in for the HOTween plug-in's Tweener: one running tween of a target's fields or properties.
using System;
using System.Reflection;
using UnityEngine;

namespace Holoville.HOTween
{
	public class Tweener
	{
		private class Member
		{
			public FieldInfo field;
			public PropertyInfo property;
			public Type type;
			public object start;
			public object end;
		}

		private readonly object target;
		private readonly TweenParms parms;
		private readonly Member[] members;
		private bool started;
		internal bool killed;

		public float duration { get; private set; }
		public float elapsed { get; private set; }

		internal Tweener(object target, float duration, TweenParms p)
		{
			this.target = target;
			this.duration = duration;
			parms = p;
			members = new Member[p.props.Count];
			for (int i = 0; i < members.Length; i++)
			{
				members[i] = FindMember(target.GetType(), p.props[i].Key);
				members[i].end = ToMemberType(p.props[i].Value, members[i].type);
			}
		}

		public void Kill()
		{
			killed = true;
		}

		internal void Advance(float deltaTime)
		{
			// A tween of a destroyed engine object ends with it.
			UnityEngine.Object engineObject = target as UnityEngine.Object;
			if (!ReferenceEquals(engineObject, null) && engineObject == null)
			{
				killed = true;
				return;
			}
			if (!started)
			{
				started = true;
				foreach (Member m in members)
				{
					m.start = Get(m);
				}
			}
			elapsed = Mathf.Min(elapsed + deltaTime, duration);
			float t = duration > 0f ? elapsed / duration : 1f;
			float e = Ease(parms.easeType, t);
			foreach (Member m in members)
			{
				Set(m, Interpolate(m, e));
			}
			if (parms.onUpdate != null)
			{
				parms.onUpdate();
			}
			if (elapsed >= duration)
			{
				killed = true;
				if (parms.onComplete != null)
				{
					parms.onComplete();
				}
			}
		}

		private static float Ease(EaseType easeType, float t)
		{
			switch (easeType)
			{
				case EaseType.EaseInOutQuad:
					return t < 0.5f ? 2f * t * t : -1f + (4f - 2f * t) * t;
				default:
					return t * (2f - t);
			}
		}

		private static object Interpolate(Member m, float e)
		{
			if (m.type == typeof(float))
			{
				float a = (float)m.start;
				return a + ((float)m.end - a) * e;
			}
			if (m.type == typeof(int))
			{
				int a = (int)m.start;
				return (int)Math.Round(a + ((int)m.end - a) * e);
			}
			Vector3 v = (Vector3)m.start;
			return v + ((Vector3)m.end - v) * e;
		}

		private static Member FindMember(Type type, string name)
		{
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			for (Type t = type; t != null; t = t.BaseType)
			{
				FieldInfo field = t.GetField(name, flags);
				if (field != null)
				{
					return new Member { field = field, type = CheckType(field.FieldType, name) };
				}
				PropertyInfo property = t.GetProperty(name, flags);
				if (property != null)
				{
					return new Member { property = property, type = CheckType(property.PropertyType, name) };
				}
			}
			throw new ArgumentException("HOTween: " + type.Name + " has no field or property named " + name);
		}

		private static Type CheckType(Type type, string name)
		{
			// This stub can tween only float, int and Vector3 members and throws for any other
			// type when the tween is created. HOTween itself also tweens types such as Color,
			// Vector2 and Quaternion.
			if (type != typeof(float) && type != typeof(int) && type != typeof(Vector3))
			{
				throw new ArgumentException("HOTween: cannot tween " + name + " of type " + type.Name);
			}
			return type;
		}

		private static object ToMemberType(object value, Type type)
		{
			if (type == typeof(Vector3))
			{
				return (Vector3)value;
			}
			return Convert.ChangeType(value, type);
		}

		private object Get(Member m)
		{
			return m.field != null ? m.field.GetValue(target) : m.property.GetValue(target, null);
		}

		private void Set(Member m, object value)
		{
			if (m.field != null)
			{
				m.field.SetValue(target, value);
			}
			else
			{
				m.property.SetValue(target, value, null);
			}
		}
	}
}
