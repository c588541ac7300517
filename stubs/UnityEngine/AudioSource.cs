// Stand-in for the Unity engine's AudioSource: it plays its clip until stopped (no sound device);
// each sound it starts or stops prints one line naming its clip, unless muted.
using System;

namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		bool playing;

		public bool isPlaying { get { return playing && !AudioListener.pause; } }

		public void Play()
		{
			playing = true;
			Print("play");
		}

		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			this.clip = clip;
			playing = true;
			Print("play");
		}

		public void Stop()
		{
			if (playing) Print("stop");
			playing = false;
		}

		void Print(string what)
		{
			if (!AudioListener.pause) Console.WriteLine("[Sound] " + what + " " + clip);
		}
	}
}
