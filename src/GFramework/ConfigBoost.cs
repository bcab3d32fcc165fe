// The maker's framework (GFramework): the boost table (Config/ConfigBoost), one row per boost type.
namespace GFramework
{
	public class ConfigBoost : GConfigDataTable<BoostConfig>
	{
		public ConfigBoost() : base("ConfigBoost")
		{
		}

		protected override void OnDataLoaded()
		{
			RebuildIndexField<int>("idtype");
		}

		/// <summary>The row of that boost type (an ItemType value), or null.</summary>
		public BoostConfig GetConfigById(int idtype)
		{
			return FindRecordByIndex<int>("idtype", idtype);
		}
	}
}
