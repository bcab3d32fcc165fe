// The maker's framework (GFramework): a table of records read from tab-separated text assets, with field indexes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using FileHelpers;
using UnityEngine;

namespace GFramework
{
	/// <summary>
	/// Records of T (a FileHelpers record class) read from the text assets, in file order. Field
	/// indexes map a field's value to the records holding it; a null or unknown key finds nothing.
	/// </summary>
	public class GConfigDataTable<T> : IConfigDataTable where T : class
	{
		protected List<T> records = new List<T>();
		private readonly string name;
		/// <summary>Per field name, a Dictionary&lt;TKey, List&lt;T&gt;&gt; built by RebuildIndexField.</summary>
		private readonly Dictionary<string, IDictionary> indexes = new Dictionary<string, IDictionary>();

		public GConfigDataTable(string name)
		{
			this.name = name;
		}

		public string GetName()
		{
			return name;
		}

		public void BeginLoadAppend()
		{
			records = new List<T>();
			indexes.Clear();
		}

		public void LoadFromAssetPath(string path)
		{
			TextAsset asset = Resources.Load(path) as TextAsset;
			if (asset == null)
			{
				throw new InvalidOperationException(string.Format("Config [{0}]: no text asset at Resources path \"{1}\"", name, path));
			}
			FileHelperEngine<T> engine = new FileHelperEngine<T>();
			records.AddRange(engine.ReadString(asset.text));
		}

		public void EndLoadAppend()
		{
			OnDataLoaded();
		}

		/// <summary>Called once every path is loaded.</summary>
		protected virtual void OnDataLoaded()
		{
		}

		/// <summary>(Re)builds the index of the named field (a field of T whose type is TKey).</summary>
		public void RebuildIndexField<TKey>(string fieldName)
		{
			FieldInfo field = typeof(T).GetField(fieldName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (field == null)
			{
				throw new ArgumentException(string.Format("Config [{0}]: {1} has no field \"{2}\"", name, typeof(T).Name, fieldName));
			}
			Dictionary<TKey, List<T>> index = new Dictionary<TKey, List<T>>();
			foreach (T record in records)
			{
				object value = field.GetValue(record);
				if (value == null)
				{
					continue;
				}
				TKey key = (TKey)value;
				List<T> list;
				if (!index.TryGetValue(key, out list))
				{
					list = new List<T>();
					index[key] = list;
				}
				list.Add(record);
			}
			indexes[fieldName] = index;
		}

		/// <summary>The first record whose field holds key, or null.</summary>
		public T FindRecordByIndex<TKey>(string fieldName, TKey key)
		{
			List<T> list = Lookup(fieldName, key);
			return list != null ? list[0] : null;
		}

		/// <summary>Every record whose field holds key, in file order; empty when none.</summary>
		public List<T> FindRecordsByIndex<TKey>(string fieldName, TKey key)
		{
			List<T> list = Lookup(fieldName, key);
			return list != null ? new List<T>(list) : new List<T>();
		}

		private List<T> Lookup<TKey>(string fieldName, TKey key)
		{
			if (key == null)
			{
				return null;
			}
			IDictionary index;
			if (!indexes.TryGetValue(fieldName, out index))
			{
				return null;
			}
			Dictionary<TKey, List<T>> typed = index as Dictionary<TKey, List<T>>;
			List<T> list;
			if (typed == null || !typed.TryGetValue(key, out list))
			{
				return null;
			}
			return list;
		}
	}
}
