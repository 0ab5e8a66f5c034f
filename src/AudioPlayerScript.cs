using UnityEngine;

/// <summary>
/// Plays the game's sounds by name: effects once each, and one looping sound at a time.
/// </summary>
public class AudioPlayerScript : MonoBehaviour {

	public static AudioPlayerScript Instance;
	public AudioClip[] sounds;

	private AudioSource effectSource;
	private AudioSource loopSource;

	void Awake()
	{
		Instance = this;
		effectSource = AddSource();
		loopSource = AddSource();
		loopSource.loop = true;
	}

	AudioSource AddSource()
	{
		AudioSource source = this.gameObject.AddComponent<AudioSource>();
		// 2D sound, so the volume never depends on position.
		source.spatialBlend = 0.0f;
		return source;
	}

	AudioClip FindSound(string name)
	{
		foreach (AudioClip sound in sounds)
		{
			if (sound.name == name)
			{
				return sound;
			}
		}
		return null;
	}

	public void PlaySound(string name)
	{
		AudioClip clip = FindSound(name);
		if (clip)
		{
			effectSource.PlayOneShot(clip);
		}
	}

	public void PlayLoopSound(string name)
	{
		AudioClip clip = FindSound(name);
		if (clip)
		{
			loopSource.clip = clip;
			loopSource.Play();
		}
	}

	public void StopLoopSound()
	{
		loopSource.Stop();
	}

	public void MuteSounds(bool mute)
	{
		effectSource.mute = mute;
		loopSource.mute = mute;
	}
}
