// The maker's framework (GFramework): the effect table (Config/ConfigEff): which prefab shows for which game event.
using System.Collections.Generic;

namespace GFramework
{
	public class ConfigEff : GConfigDataTable<EffConfig>
	{
		public ConfigEff() : base("ConfigEff")
		{
		}

		protected override void OnDataLoaded()
		{
			RebuildIndexField<string>("type");
		}

		/// <summary>The row for that event name (an AllStatus name), or null.</summary>
		public EffConfig GetConfigByType(string type)
		{
			return FindRecordByIndex<string>("type", type);
		}

		/// <summary>Every row, in file order.</summary>
		public List<EffConfig> GetAllConfig()
		{
			return records;
		}
	}
}
