// The maker's framework (GFramework): a config table that ConfigManager loads from one or more paths.
namespace GFramework
{
	public interface IConfigDataTable
	{
		/// <summary>Starts a load: the table is emptied.</summary>
		void BeginLoadAppend();
		/// <summary>Appends the records of the tab-separated text asset at this Resources path.</summary>
		void LoadFromAssetPath(string path);
		/// <summary>Ends the load: the table builds what it derives from its records.</summary>
		void EndLoadAppend();
		string GetName();
	}
}
