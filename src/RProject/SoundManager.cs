// The maker's framework (RProject): the background music, on or off as the settings say.
using UnityEngine;

namespace RProject
{
	public class SoundManager : SingletonMono<SoundManager>
	{
		/// <summary>The pitch the game's sounds play at.</summary>
		public static float pitch = 1f;

		private AudioSource bgSource;

		/// <summary>Starts the looping music when music is enabled, else stops it.</summary>
		public void SetSoundBG()
		{
			if (bgSource == null)
			{
				bgSource = GetComponent<AudioSource>();
				if (bgSource == null)
					bgSource = gameObject.AddComponent<AudioSource>();
				bgSource.clip = AudioClip.Create("Music", 1, 1, 44100, false);
				bgSource.loop = true;
			}
			if (GameManager.instance.isEnableMusic)
			{
				if (!bgSource.isPlaying)
					bgSource.Play();
				Debug.Log("Music on");
			}
			else
			{
				bgSource.Stop();
				Debug.Log("Music off");
			}
		}
	}
}
