// The maker's framework (RProject): the player's settings and progress that GameManager saves and loads.
using System;
using System.Collections.Generic;

namespace RProject
{
	[Serializable]
	public class UserData
	{
		public string countryCode = string.Empty;
		public string countryState = string.Empty;
		public bool isEnableMusic = true;
		public bool isEnableSound = true;
		public bool isTutorialDone;
		public int bestScore;
		/// <summary>An IndexItemNotEnough value; None until one is picked at load.</summary>
		public int indexNotEnough = (int)IndexItemNotEnough.None;
		/// <summary>Per cup, 1 once its achievement has been unlocked.</summary>
		public Dictionary<LevelCup, int> achievementData = new Dictionary<LevelCup, int>();
	}
}
