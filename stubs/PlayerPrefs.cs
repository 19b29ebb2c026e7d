// Stand-in for Unity's PlayerPrefs: each key keeps its type. GetInt of a missing or string key is 0,
// GetString of a missing or int key is "". Save() writes every key to playerprefs.json in the working
// folder, which is read back at first use.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		const string file = "playerprefs.json";
		static Dictionary<string, object> keys;

		internal static Dictionary<string, object> all
		{
			get
			{
				if (keys == null) load();
				return keys;
			}
		}

		static void load()
		{
			keys = new Dictionary<string, object>();
			if (!File.Exists(file)) return;
			foreach (KeyValuePair<string, JsonElement> p in JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(file)))
				keys[p.Key] = p.Value.ValueKind == JsonValueKind.Number ? (object)p.Value.GetInt32() : p.Value.GetString();
		}

		public static int GetInt(string key)
		{
			object value;
			return all.TryGetValue(key, out value) && value is int ? (int)value : 0;
		}

		public static string GetString(string key)
		{
			object value;
			all.TryGetValue(key, out value);
			return value as string ?? "";
		}

		public static void SetInt(string key, int value) { all[key] = value; }

		public static void SetString(string key, string value) { all[key] = value; }

		public static bool HasKey(string key) { return all.ContainsKey(key); }

		public static void DeleteAll() { all.Clear(); }

		public static void Save() { File.WriteAllText(file, JsonSerializer.Serialize(all)); }
	}
}
