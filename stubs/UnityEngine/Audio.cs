// Stand-in for Unity: AudioClip (a name) and AudioSource (playing prints one line).
using System;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name };
		}
	}

	public class AudioSource : Behaviour
	{
		bool playing;
		public AudioClip clip;
		public float volume = 1;
		public bool loop;
		public bool mute;

		/// <summary>
		/// Only looping clips count as playing here; Unity's counts any unfinished clip.
		/// </summary>
		public bool isPlaying { get { return playing && loop; } }

		public void Play()
		{
			playing = true;
			if (clip != null && !mute && volume > 0) Console.Out.WriteLine("[sound] " + clip.name);
		}

		public void Stop() { playing = false; }
	}
}
