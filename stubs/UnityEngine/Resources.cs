// Stand-in for UnityEngine's Resources (the engine is not available here): Load reads
// Resources/<path>.* next to the program: text files as a TextAsset, PNG/JPEG as a Texture2D;
// nothing there gives null. A path loads once and the same asset is returned until unloaded.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		internal static void Reset()
		{
			loaded.Clear();
		}

		public static Object Load(string path)
		{
			return Load(path, typeof(Object));
		}

		public static Object Load(string path, Type systemTypeInstance)
		{
			Object asset;
			if (!loaded.TryGetValue(path, out asset) || !asset)
			{
				asset = Read(path);
				if (asset)
					loaded[path] = asset;
			}
			return asset && systemTypeInstance.IsInstanceOfType(asset) ? asset : null;
		}

		static Object Read(string path)
		{
			string full = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			string folder = Path.GetDirectoryName(full), stem = Path.GetFileName(full);
			if (!Directory.Exists(folder))
				return null;
			List<string> files = new List<string>(Directory.GetFiles(folder));
			files.Sort(StringComparer.Ordinal);
			foreach (string file in files)
			{
				if (!string.Equals(Path.GetFileNameWithoutExtension(file), stem, StringComparison.OrdinalIgnoreCase))
					continue;
				string ext = Path.GetExtension(file).ToLowerInvariant();
				if (ext == ".png" || ext == ".jpg" || ext == ".jpeg")
					return Texture2D.FromImage(File.ReadAllBytes(file), stem);
				if (ext == ".txt" || ext == ".bytes" || ext == ".xml" || ext == ".json" || ext == ".csv")
				{
					TextAsset text = new TextAsset { bytes = File.ReadAllBytes(file) };
					text.name = stem;
					return text;
				}
			}
			return null;
		}

		public static void UnloadAsset(Object assetToUnload)
		{
			if (!(assetToUnload is null))
				assetToUnload.destroyed = true;
		}
	}
}
