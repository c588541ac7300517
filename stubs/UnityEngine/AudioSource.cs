// Stand-in for the Unity engine's AudioSource: it plays its clip until stopped (no sound device).
namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float pitch = 1;
		bool playing;

		public bool isPlaying { get { return playing && !AudioListener.pause; } }

		public void Play()
		{
			playing = true;
		}

		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			this.clip = clip;
			playing = true;
		}

		public void Stop()
		{
			playing = false;
		}
	}
}
