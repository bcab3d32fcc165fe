// The maker's framework (RProject): a component of which the game keeps one, found or made on first use.
using UnityEngine;

namespace RProject
{
	public class SingletonMono<T> : MonoBehaviour where T : MonoBehaviour
	{
		private static T _instance;

		/// <summary>
		/// The live instance; else the one in the scene; else a new object named after T holding a T.
		/// Whichever is found or made is remembered.
		/// </summary>
		public static T instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = Object.FindObjectOfType<T>();
					if (_instance == null)
					{
						GameObject go = new GameObject(typeof(T).Name);
						_instance = go.AddComponent<T>();
					}
				}
				return _instance;
			}
		}

		/// <summary>
		/// Whether a live instance exists (remembered or in the scene); never makes one.
		/// </summary>
		public static bool IsInstanceValid()
		{
			if (_instance == null)
			{
				_instance = Object.FindObjectOfType<T>();
			}
			return _instance != null;
		}

		/// <summary>
		/// An awaking T registers itself when no live instance is set. Subclasses with their own Awake
		/// hide this one, as the engine calls only the most derived.
		/// </summary>
		private void Awake()
		{
			if (_instance == null)
			{
				_instance = this as T;
			}
		}
	}
}
