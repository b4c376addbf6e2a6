// Stand-in for UnityEngine's Application (the engine is not available here): LoadLevel runs the
// builder the host registered under that name (at the end of the frame when called in one); the
// device language is English.
namespace UnityEngine
{
	public enum SystemLanguage { English }

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";

		public static SystemLanguage systemLanguage { get { return SystemLanguage.English; } }

		/// <summary>
		/// Destroys every object not kept by DontDestroyOnLoad, builds the named scene and wakes it;
		/// during a frame this happens at the frame's end.
		/// </summary>
		public static void LoadLevel(string name)
		{
			Engine.LoadLevel(name);
		}
	}
}
