// Stand-in for the Unity engine's audio: no sound is made. Each sound that starts prints one line,
// "sound: <clip name>", unless its source is muted or the listener's volume is 0: that line is the
// speaker.
using System;

namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
		public AudioClip(string name, float length)
		{
			this.name = name;
			this.length = length;
		}

		public float length { get; private set; }
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool mute;
		public float spatialBlend;
		private float timeLeft;

		// From Play until the clip's length has passed, unless it loops, or until Stop.
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			timeLeft = clip.length;
			Speak(clip);
		}

		public void Stop()
		{
			isPlaying = false;
		}

		public void PlayOneShot(AudioClip oneShot)
		{
			Speak(oneShot);
		}

		private void Speak(AudioClip sound)
		{
			if (!mute && AudioListener.volume > 0f)
			{
				Console.WriteLine("sound: " + sound.name);
			}
		}

		internal override void Tick(float frameLength)
		{
			timeLeft -= frameLength;
			if (isPlaying && !loop && timeLeft <= 0f)
			{
				isPlaying = false;
			}
		}
	}
}
