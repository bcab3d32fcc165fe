// Stand-in for the game engine's Camera (UnityEngine): perspective or orthographic projection between world and screen; nothing is drawn.
using System;

namespace UnityEngine
{
	/// <summary>
	/// Looks along its transform's forward (+z); screen points are pixels from the bottom-left
	/// corner, z being the distance along the forward axis.
	/// </summary>
	public class Camera : Behaviour
	{
		[SerializeField]
		private float m_FieldOfView = 60f;
		[SerializeField]
		private bool m_Orthographic;
		[SerializeField]
		private float m_OrthographicSize = 5f;
		[SerializeField]
		private float m_NearClipPlane = 0.3f;
		[SerializeField]
		private float m_FarClipPlane = 1000f;

		/// <summary>The first active, enabled camera whose object is tagged "MainCamera".</summary>
		public static Camera main
		{
			get
			{
				foreach (Component c in Engine.LiveComponents())
				{
					Camera cam = c as Camera;
					if (cam != null && cam.enabled && cam.gameObject.activeInHierarchy && cam.gameObject.CompareTag("MainCamera"))
					{
						return cam;
					}
				}
				return null;
			}
		}

		/// <summary>The vertical view angle in degrees.</summary>
		public float fieldOfView
		{
			set { m_FieldOfView = value; }
		}

		public bool orthographic
		{
			set { m_Orthographic = value; }
		}

		/// <summary>Half the view height in world units, when orthographic.</summary>
		public float orthographicSize
		{
			set { m_OrthographicSize = value; }
		}

		public float nearClipPlane
		{
			get { return m_NearClipPlane; }
		}

		public float farClipPlane
		{
			get { return m_FarClipPlane; }
		}

		public float aspect
		{
			get { return (float)Screen.width / Screen.height; }
		}

		public int pixelWidth { get { return Screen.width; } }
		public int pixelHeight { get { return Screen.height; } }

		/// <summary>Half the view's height in world units at distance z.</summary>
		private float HalfHeight(float z)
		{
			return m_Orthographic ? m_OrthographicSize : z * (float)Math.Tan(m_FieldOfView * 0.5f * Mathf.Deg2Rad);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Transform t = transform;
			Vector3 q = Quaternion.Inverse(t.rotation) * (position - t.position);
			float halfH = HalfHeight(q.z);
			float halfW = halfH * aspect;
			if (Math.Abs(halfH) < 1e-12f)
			{
				return new Vector3(pixelWidth * 0.5f, pixelHeight * 0.5f, q.z);
			}
			return new Vector3((q.x / halfW * 0.5f + 0.5f) * pixelWidth, (q.y / halfH * 0.5f + 0.5f) * pixelHeight, q.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Transform t = transform;
			float halfH = HalfHeight(position.z);
			float halfW = halfH * aspect;
			Vector3 q = new Vector3((position.x / pixelWidth * 2f - 1f) * halfW, (position.y / pixelHeight * 2f - 1f) * halfH, position.z);
			return t.position + t.rotation * q;
		}

		/// <summary>The ray from the near plane through the screen point.</summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 near = ScreenToWorldPoint(new Vector3(position.x, position.y, m_NearClipPlane));
			if (m_Orthographic)
			{
				return new Ray(near, transform.forward);
			}
			Vector3 far = ScreenToWorldPoint(new Vector3(position.x, position.y, m_NearClipPlane + 1f));
			return new Ray(near, far - near);
		}
	}
}
