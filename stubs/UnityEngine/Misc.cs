// Stand-in for the game engine's render and sound parts (UnityEngine): Renderer, Material, Texture, TrailRenderer, ParticleSystem, AudioSource, AudioClip hold their state and draw or sound nothing.
namespace UnityEngine
{
	public class Texture : Object
	{
		/// <summary>A placeholder texture that has only its name.</summary>
		public Texture(string name)
		{
			m_Name = name;
		}
	}

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		[SerializeField]
		private Material m_SharedMaterial;

		/// <summary>The material, shared with every renderer that uses it.</summary>
		public Material sharedMaterial
		{
			get { return m_SharedMaterial; }
			set { m_SharedMaterial = value; }
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class TrailRenderer : Renderer
	{
	}

	public class ParticleSystem : Component
	{
		public void Play()
		{
			// Nothing is drawn, so there is no state to start.
		}
	}

	public sealed class AudioClip : Object
	{
		/// <summary>Seconds; a placeholder clip may set it.</summary>
		public float length { get; set; }

		/// <summary>A silent clip of lengthSamples samples at frequency per second.</summary>
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			AudioClip clip = new AudioClip();
			clip.name = name;
			clip.length = frequency > 0 ? (float)lengthSamples / frequency : 0f;
			return clip;
		}
	}

	/// <summary>Plays nothing; a non-looping clip counts as playing for its length.</summary>
	public class AudioSource : Behaviour
	{
		[SerializeField]
		private AudioClip m_Clip;
		[SerializeField]
		private bool m_Loop;
		[SerializeField]
		private float m_Pitch = 1f;
		private bool m_Playing;
		private float m_StartTime;

		public AudioClip clip
		{
			set { m_Clip = value; }
		}

		public bool loop
		{
			set { m_Loop = value; }
		}

		public float pitch
		{
			set { m_Pitch = value; }
		}

		public bool isPlaying
		{
			get
			{
				if (!m_Playing || m_Clip == null)
				{
					return false;
				}
				return m_Loop || Time.time - m_StartTime < m_Clip.length / Mathf.Max(Mathf.Abs(m_Pitch), 1e-3f);
			}
		}

		public void Play()
		{
			if (m_Clip == null)
			{
				return;
			}
			m_Playing = true;
			m_StartTime = Time.time;
		}

		public void Stop()
		{
			m_Playing = false;
		}
	}
}
