// The maker's framework (RProject): plays the sound of each game event while sound is enabled.
using System.Collections.Generic;
using UnityEngine;

namespace RProject
{
	public class SoundProgress : MonoBehaviour
	{
		private AudioSource source;
		/// <summary>One clip per event, a blank placeholder named after it.</summary>
		private Dictionary<AllStatus, AudioClip> clips = new Dictionary<AllStatus, AudioClip>();

		public void SoundProgessEvent(AllStatus allStatus)
		{
			if (allStatus == AllStatus.None || !GameManager.instance.userData.isEnableSound)
				return;
			AudioClip clip;
			if (!clips.TryGetValue(allStatus, out clip))
			{
				clip = AudioClip.Create(allStatus.ToString(), 1, 1, 44100, false);
				clips[allStatus] = clip;
			}
			if (source == null)
				source = gameObject.AddComponent<AudioSource>();
			source.pitch = SoundManager.pitch;
			source.clip = clip;
			source.Play();
		}
	}
}
