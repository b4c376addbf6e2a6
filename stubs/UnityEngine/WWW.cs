// Stand-in for UnityEngine's WWW (the engine is not available here): a file path or file: URL is
// read at once; an http(s) URL is fetched with HttpClient and is done when the answer is in.
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW
	{
		static readonly HttpClient client = new HttpClient();
		readonly Task<byte[]> download;
		byte[] data;
		string failure;
		bool done;
		Texture2D image;

		readonly string url;

		public WWW(string url)
		{
			this.url = url;
			if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
			{
				download = client.GetByteArrayAsync(url);
				return;
			}
			try
			{
				data = File.ReadAllBytes(url.StartsWith("file:", StringComparison.OrdinalIgnoreCase) ? new Uri(url).LocalPath : url);
			}
			catch (Exception e)
			{
				failure = "Couldn't open file " + url + ": " + e.Message;
			}
			done = true;
		}

		public bool isDone
		{
			get
			{
				if (!done && download.IsCompleted)
				{
					if (download.IsCompletedSuccessfully)
						data = download.Result;
					else
						failure = download.Exception == null ? "cancelled" : download.Exception.GetBaseException().Message;
					done = true;
				}
				return done;
			}
		}

		/// <summary>null while loading and on success, else what went wrong.</summary>
		public string error { get { return isDone ? failure : null; } }

		public byte[] bytes { get { return isDone && data != null ? data : new byte[0]; } }

		/// <summary>The image loaded (PNG or JPEG), or null when the data is no image.</summary>
		public Texture2D texture
		{
			get
			{
				if (image is null && isDone)
					image = Texture2D.FromImage(data, Path.GetFileNameWithoutExtension(url));
				return image;
			}
		}
	}
}
