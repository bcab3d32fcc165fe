// The maker's framework (RProject): the game's constants.
namespace RProject
{
	public static class RDefine
	{
		/// <summary>World x between two lanes: lane n runs at x = n * LANE_WIDTH.</summary>
		public const float LANE_WIDTH = 2f;
		public const int MIN_LANE = -1;
		public const int MAX_LANE = 1;
	}
}
