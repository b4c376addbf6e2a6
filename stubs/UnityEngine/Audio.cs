// Stand-in for UnityEngine's AudioClip and AudioSource (the engine is not available here): no sound
// is made; the source keeps its clip, volume, loop and playing state.
namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		public bool playOnAwake = true;
		bool playing;

		public bool isPlaying { get { return playing; } }

		internal override void Enabled()
		{
			if (playOnAwake && clip)
				Play();
		}

		public void Play()
		{
			playing = clip;
		}

		public void Pause()
		{
			playing = false;
		}

		public void Stop()
		{
			playing = false;
		}

		public void PlayOneShot(AudioClip clip)
		{
		}
	}
}
