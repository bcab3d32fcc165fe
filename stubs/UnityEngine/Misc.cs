// Stand-in for the game engine's render and sound parts (UnityEngine): Renderer, Material, Texture, TrailRenderer, ParticleSystem, AudioSource, AudioClip hold their state and draw or sound nothing.
namespace UnityEngine
{
	public class Texture : Object
	{
		public Texture()
		{
		}

		/// <summary>A placeholder texture that has only its name.</summary>
		public Texture(string name)
		{
			m_Name = name;
		}
	}

	public class Material : Object
	{
		public Texture mainTexture;
		public Color color = Color.white;

		public Material()
		{
		}

		public Material(Material source)
		{
			m_Name = source.m_Name;
			mainTexture = source.mainTexture;
			color = source.color;
		}
	}

	public class Renderer : Component
	{
		[SerializeField]
		private bool m_Enabled = true;
		[SerializeField]
		private Material m_SharedMaterial;
		private Material m_Instance;

		public bool enabled
		{
			get { return m_Enabled; }
			set { m_Enabled = value; }
		}

		/// <summary>The material, shared with every renderer that uses it.</summary>
		public Material sharedMaterial
		{
			get { return m_SharedMaterial; }
			set
			{
				m_SharedMaterial = value;
				m_Instance = null;
			}
		}

		/// <summary>This renderer's own copy of its material, made on first use.</summary>
		public Material material
		{
			get
			{
				if (m_Instance == null && m_SharedMaterial != null)
				{
					m_Instance = new Material(m_SharedMaterial);
					m_Instance.name = m_SharedMaterial.name + " (Instance)";
					m_SharedMaterial = m_Instance;
				}
				return m_Instance;
			}
			set
			{
				m_SharedMaterial = value;
				m_Instance = value;
			}
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class TrailRenderer : Renderer
	{
		public float time = 5f;
	}

	public class ParticleSystem : Component
	{
		private bool m_Playing;

		public bool isPlaying { get { return m_Playing; } }

		public void Play()
		{
			m_Playing = true;
		}

		public void Stop()
		{
			m_Playing = false;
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
		private bool m_Mute;
		[SerializeField]
		private float m_Volume = 1f;
		[SerializeField]
		private float m_Pitch = 1f;
		private bool m_Playing;
		private float m_StartTime;

		public AudioClip clip
		{
			get { return m_Clip; }
			set { m_Clip = value; }
		}

		public bool loop
		{
			get { return m_Loop; }
			set { m_Loop = value; }
		}

		public bool mute
		{
			get { return m_Mute; }
			set { m_Mute = value; }
		}

		public float volume
		{
			get { return m_Volume; }
			set { m_Volume = Mathf.Clamp01(value); }
		}

		public float pitch
		{
			get { return m_Pitch; }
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
