// Stand-in for the game engine's legacy Animation (UnityEngine): named placeholder clips with a length, a wrap mode and events; nothing is posed.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode
	{
		Default = 0,
		Once = 1,
		Loop = 2,
		PingPong = 4,
		ClampForever = 8,
	}

	public enum QueueMode
	{
		CompleteOthers = 0,
		PlayNow = 2,
	}

	/// <summary>A call made when a clip's time passes time: functionName with an optional argument.</summary>
	public sealed class AnimationEvent
	{
		public float time;
		public string functionName = string.Empty;
		public string stringParameter = string.Empty;
		public int intParameter;
		public float floatParameter;
	}

	/// <summary>A blank clip: only its length, wrap mode and events.</summary>
	public sealed class AnimationClip : Object
	{
		private List<AnimationEvent> m_Events = new List<AnimationEvent>();

		public float length { get; set; }
		public WrapMode wrapMode { get; set; }

		public void AddEvent(AnimationEvent evt)
		{
			// Kept in time order (stable for equal times).
			int i = m_Events.Count;
			while (i > 0 && m_Events[i - 1].time > evt.time)
			{
				i--;
			}
			m_Events.Insert(i, evt);
		}

		internal List<AnimationEvent> EventList { get { return m_Events; } }
	}

	/// <summary>The playback state of one clip of an Animation.</summary>
	public sealed class AnimationState
	{
		internal bool playing;
		internal bool fresh;
		internal int playId;
		internal WrapMode playWrap;
		private float m_Time;

		internal AnimationState(AnimationClip clip, string name)
		{
			this.clip = clip;
			this.name = name;
			wrapMode = clip.wrapMode;
			speed = 1f;
		}

		public AnimationClip clip { get; private set; }
		public string name { get; set; }
		public float speed { get; set; }
		public WrapMode wrapMode { get; set; }
		public float length { get { return clip.length; } }

		public float time
		{
			get { return m_Time; }
			set { m_Time = value; }
		}

	}

	public class Animation : Behaviour, IEnumerable
	{
		[SerializeField]
		private WrapMode m_WrapMode = WrapMode.Default;
		private List<AnimationState> states = new List<AnimationState>();
		private List<KeyValuePair<AnimationState, WrapMode>> queue = new List<KeyValuePair<AnimationState, WrapMode>>();

		/// <summary>The default clip: the first clip added.</summary>
		public AnimationClip clip
		{
			get { return states.Count > 0 ? states[0].clip : null; }
		}

		/// <summary>The wrap mode of the clips played from now on whose own mode is Default.</summary>
		public WrapMode wrapMode
		{
			set { m_WrapMode = value; }
		}

		public bool isPlaying
		{
			get
			{
				foreach (AnimationState s in states)
				{
					if (s.playing)
					{
						return true;
					}
				}
				return false;
			}
		}

		public AnimationState this[string name]
		{
			get
			{
				foreach (AnimationState s in states)
				{
					if (s.name == name)
					{
						return s;
					}
				}
				return null;
			}
		}

		public void AddClip(AnimationClip clip, string newName)
		{
			AnimationState old = this[newName];
			if (old != null)
			{
				states.Remove(old);
			}
			states.Add(new AnimationState(clip, newName));
		}

		public bool Play()
		{
			AnimationClip c = clip;
			if (c == null)
			{
				return false;
			}
			foreach (AnimationState s in states)
			{
				if (s.clip == c)
				{
					return Play(s.name);
				}
			}
			AddClip(c, c.name);
			return Play(c.name);
		}

		/// <summary>Plays the clip, stopping the others; a clip already playing goes on from where it is.</summary>
		public bool Play(string animation)
		{
			AnimationState s = this[animation];
			if (s == null)
			{
				Debug.LogWarning("The animation state " + animation + " could not be played because it couldn't be found!");
				return false;
			}
			foreach (AnimationState other in states)
			{
				if (other != s && other.playing)
				{
					StopState(other);
				}
			}
			StartState(s);
			return true;
		}

		/// <summary>PlayNow starts the clip at once; CompleteOthers starts it once the playing clips end, a looping one at the end of its cycle (at once when none plays).</summary>
		public AnimationState CrossFadeQueued(string animation, float fadeLength, QueueMode queue)
		{
			AnimationState s = this[animation];
			if (s == null)
			{
				Debug.LogWarning("The animation state " + animation + " could not be played because it couldn't be found!");
				return null;
			}
			if (queue == QueueMode.PlayNow || !isPlaying)
			{
				Play(animation);
			}
			else
			{
				this.queue.Add(new KeyValuePair<AnimationState, WrapMode>(s, EffectiveWrap(s)));
			}
			return s;
		}

		public void Stop()
		{
			foreach (AnimationState s in states)
			{
				StopState(s);
			}
			queue.Clear();
		}

		public bool IsPlaying(string name)
		{
			AnimationState s = this[name];
			return s != null && s.playing;
		}

		public IEnumerator GetEnumerator()
		{
			return new List<AnimationState>(states).GetEnumerator();
		}

		internal override void EngineStart()
		{
			if (clip != null)
			{
				Play();
			}
		}

		internal override void EngineCopied(Component source)
		{
			states.Clear();
			foreach (AnimationState s in ((Animation)source).states)
			{
				states.Add(new AnimationState(s.clip, s.name));
			}
		}

		private WrapMode EffectiveWrap(AnimationState s)
		{
			return s.wrapMode != WrapMode.Default ? s.wrapMode : m_WrapMode;
		}

		internal void StartState(AnimationState s)
		{
			StartState(s, EffectiveWrap(s));
		}

		private void StartState(AnimationState s, WrapMode wrap)
		{
			if (!s.playing)
			{
				s.fresh = true;
			}
			s.playing = true;
			s.playWrap = wrap;
			s.playId++;
		}

		private static void StopState(AnimationState s)
		{
			s.playing = false;
			s.time = 0f;
			s.playId++;
		}

		/// <summary>Advances the playing clips, sends the events passed, ends or wraps clips, starts the queued one.</summary>
		internal void Step(float dt)
		{
			foreach (AnimationState s in states.ToArray())
			{
				if (!s.playing)
				{
					continue;
				}
				bool fresh = s.fresh;
				s.fresh = false;
				int id = s.playId;
				float prev = s.time;
				float now = prev + dt * s.speed;
				float length = s.length;
				if (s.speed < 0f)
				{
					if (now <= 0f && (s.playWrap == WrapMode.Once || s.playWrap == WrapMode.Default))
					{
						StopState(s);
					}
					else
					{
						s.time = now;
					}
					continue;
				}
				switch (s.playWrap)
				{
					case WrapMode.Loop:
						if (length > 0f)
						{
							FireCycles(s, prev, now, fresh, id);
						}
						if (s.playId == id)
						{
							// A clip queued with CompleteOthers waits for the end of the loop's cycle.
							if (queue.Count > 0 && length > 0f && (int)(now / length) > (int)(prev / length))
							{
								StopState(s);
							}
							else
							{
								s.time = now;
							}
						}
						break;
					default:
						if (now >= length)
						{
							Fire(s, prev, length, fresh, id);
							if (s.playId == id)
							{
								StopState(s);
							}
						}
						else
						{
							Fire(s, prev, now, fresh, id);
							if (s.playId == id)
							{
								s.time = now;
							}
						}
						break;
				}
			}
			if (queue.Count > 0 && !isPlaying)
			{
				KeyValuePair<AnimationState, WrapMode> next = queue[0];
				queue.RemoveAt(0);
				next.Key.time = 0f;
				StartState(next.Key, next.Value);
			}
		}

		/// <summary>Sends the events with lo &lt; time &lt;= hi (lo included for a fresh start) while the state is not restarted or stopped.</summary>
		private bool Fire(AnimationState s, float lo, float hi, bool includeLo, int id)
		{
			foreach (AnimationEvent e in s.clip.EventList.ToArray())
			{
				if (s.playId != id || m_Destroyed)
				{
					return false;
				}
				if ((e.time > lo || (includeLo && e.time == lo)) && e.time <= hi)
				{
					Messages.SendEvent(gameObject, e);
				}
			}
			return s.playId == id;
		}

		/// <summary>Events of a looping clip over unwrapped time (a, b]: again in every cycle.</summary>
		private void FireCycles(AnimationState s, float a, float b, bool fresh, int id)
		{
			float length = s.length;
			int k0 = (int)Math.Floor(a / length);
			int k1 = (int)Math.Floor(b / length);
			for (int k = k0; k <= k1; k++)
			{
				float lo = k == k0 ? a - k * length : 0f;
				float hi = k == k1 ? b - k * length : length;
				bool includeLo = k == k0 ? fresh : true;
				if (hi < lo || (hi == lo && !includeLo))
				{
					continue;
				}
				if (!Fire(s, lo, hi, includeLo, id))
				{
					return;
				}
			}
		}
	}

	public struct Keyframe
	{
		public float time;
		public float value;
		public float inTangent;
		public float outTangent;

		public Keyframe(float time, float value, float inTangent, float outTangent)
		{
			this.time = time;
			this.value = value;
			this.inTangent = inTangent;
			this.outTangent = outTangent;
		}
	}

	/// <summary>A curve's keys (data only: nothing here evaluates it).</summary>
	[Serializable]
	public class AnimationCurve
	{
		public Keyframe[] keys;

		public AnimationCurve(params Keyframe[] keys)
		{
			this.keys = keys ?? new Keyframe[0];
		}
	}
}
