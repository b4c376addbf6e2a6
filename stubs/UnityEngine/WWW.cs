// Stand-in for UnityEngine's WWW (the engine is not available here): a file path or file: URL is
// read at once; an http(s) URL is fetched with HttpClient and is done when the answer is in. As in
// Unity, each read of texture makes a new texture, and Dispose lets the data go.
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : IDisposable
	{
		static readonly HttpClient client = new HttpClient();
		readonly Task<byte[]> download;
		byte[] data;
		string failure;
		bool done;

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

		/// <summary>A new texture of the image loaded (PNG or JPEG), or null when the data is no image.</summary>
		public Texture2D texture
		{
			get { return isDone ? Texture2D.FromImage(data, Path.GetFileNameWithoutExtension(url)) : null; }
		}

		public void Dispose()
		{
			data = null;
		}
	}
}
