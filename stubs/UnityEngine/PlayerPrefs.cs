// Stand-in for UnityEngine's PlayerPrefs (the engine is not available here): ints and strings by key,
// kept in the JSON file Host.Reset names (written on every change and on Save).
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		class Store
		{
			public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
			public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
		}

		static Store store = new Store();
		static string path;

		internal static void Open(string file)
		{
			path = file;
			store = file != null && File.Exists(file) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(file)) : new Store();
		}

		public static int GetInt(string key)
		{
			return GetInt(key, 0);
		}

		public static int GetInt(string key, int defaultValue)
		{
			int value;
			return store.ints.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			store.strings.Remove(key);
			store.ints[key] = value;
			Save();
		}

		public static string GetString(string key, string defaultValue)
		{
			string value;
			return store.strings.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			store.ints.Remove(key);
			store.strings[key] = value;
			Save();
		}

		public static void Save()
		{
			if (path != null)
				File.WriteAllText(path, JsonSerializer.Serialize(store));
		}
	}
}
