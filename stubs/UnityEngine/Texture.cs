// Stand-in for UnityEngine's Texture and Texture2D (the engine is not available here): an image's
// size (read from a PNG or JPEG header) and its sampling settings; no pixels are kept.
namespace UnityEngine
{
	public enum FilterMode { Bilinear }

	// Unity's value: a new texture repeats (0).
	public enum TextureWrapMode { Clamp = 1 }

	public class Texture : Object
	{
		public int width { get; internal set; }
		public int height { get; internal set; }
		public FilterMode filterMode { get; set; }
		public TextureWrapMode wrapMode { get; set; }
	}

	public sealed class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		/// <summary>A texture of the image in data (PNG or JPEG), or null when it is neither.</summary>
		internal static Texture2D FromImage(byte[] data, string name)
		{
			if (data == null)
				return null;
			int w = -1, h = -1;
			if (data.Length >= 24 && data[0] == 0x89 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G')
			{
				w = data[16] << 24 | data[17] << 16 | data[18] << 8 | data[19];
				h = data[20] << 24 | data[21] << 16 | data[22] << 8 | data[23];
			}
			else if (data.Length >= 4 && data[0] == 0xFF && data[1] == 0xD8)
			{
				for (int i = 2; i + 8 < data.Length && data[i] == 0xFF; i += 2 + (data[i + 2] << 8 | data[i + 3]))
				{
					byte marker = data[i + 1];
					if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
					{
						h = data[i + 5] << 8 | data[i + 6];
						w = data[i + 7] << 8 | data[i + 8];
						break;
					}
				}
				if (w < 0)
					w = h = 0;
			}
			if (w < 0)
				return null;
			Texture2D texture = new Texture2D(w, h);
			texture.name = name;
			return texture;
		}
	}
}
