// Stand-in for UnityEngine's TextAsset (the engine is not available here): a text file's contents.
namespace UnityEngine
{
	public class TextAsset : Object
	{
		public byte[] bytes { get; internal set; }

		public string text { get { return System.Text.Encoding.UTF8.GetString(bytes ?? new byte[0]); } }
	}
}
