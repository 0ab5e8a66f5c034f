/*
 * Plays every clip in sounds when its particle system gains particles (Birth), loses them (Death),
 * or at regular intervals while particles exist (ByTime); playFromStart also plays on enable and
 * start, and playOneTime lets the clips play once until Reset.
 */
using UnityEngine;

public enum SoundPlayTime
{
	Birth,
	Death,
	ByTime
}

public class PlaySound : MonoBehaviour
{
	public SoundPlayTime soundPlayTime;
	public float delay;
	public float duration;
	public bool playFromStart = false;
	public AudioClip[] sounds;
	public bool playOneTime = true;
	
	private AudioPlayerScript ac;
	private bool played = false;
	private bool soundPlayed = false;
	
	private int lastParticleCount = 0;
	private int particleCount = 0;
	private float timer = 0f;
	private float durationTimer = 0f;
	public bool durationPlayed = false;
	private bool canPlay = true;
	
	void OnEnable()
	{
		// On the first enable ac is still unset, so PlaySounds does nothing here and the call in
		// Start does the work.
		if (playFromStart)
		{
			PlaySounds();
		}
	}
	
	void Start()
	{
		ac = AudioPlayerScript.Instance;
		if (!ac)
		{
			canPlay = false;
			Debug.LogError("Audio controller not instantiated!");
		}
		
		if (soundPlayTime == SoundPlayTime.ByTime && delay == 0)
		{
			// A zero delay under ByTime takes the particle system duration as the interval.
			delay = GetComponent<ParticleSystem>().duration;
		}
		
		if (duration > 0)
		{
			durationTimer = duration;
		}
		
		if (playFromStart)
		{
			PlaySounds();
		}
	}
	
	void Update()
	{
		if (canPlay)
		{
			if (soundPlayTime == SoundPlayTime.Birth)
			{
				particleCount = GetComponent<ParticleSystem>().particleCount;
				// Any rise in count between frames plays, for example 3 to 5 particles; a steady
				// count stays silent.
				if (particleCount > lastParticleCount)
				{
					PlaySounds();
				}
				lastParticleCount = particleCount;
			}
			
			if (soundPlayTime == SoundPlayTime.Death)
			{
				particleCount = GetComponent<ParticleSystem>().particleCount;
				if (particleCount < lastParticleCount)
				{
					PlaySounds();
				}
				lastParticleCount = particleCount;
			}
			
			// play by time
			if (soundPlayTime == SoundPlayTime.ByTime && GetComponent<ParticleSystem>().particleCount > 0)
			{
				if (duration > 0)
				{
					durationTimer -= Time.deltaTime;
					// Once duration runs out, durationPlayed stops further interval plays until
					// Reset; this timer only runs while particles exist.
					if (durationTimer <= 0)
					{
						durationPlayed = true;
						durationTimer = duration;
					}
				}
				if (!durationPlayed)
				{
					timer += Time.deltaTime;
					// With delay 0.5, clips play after every 0.5 seconds of particle time.
					if (timer >= delay)
					{
						PlaySounds();
						timer = 0;
					}
				}
			}
		}
	}
	
	void PlaySounds()
	{
		if (!played)
		{
			if (sounds.Length > 0 && ac)
			{
				foreach (AudioClip sound in sounds)
				{
					ac.PlaySound(sound.name);
				}
				// With playOneTime the clips play once until Reset.
				if (playOneTime) played = true;
			}
		}
	}
	
	public void Reset()
	{
		played = false;
		durationPlayed = false;
		timer = 0f;
		if (duration > 0)
		{
			durationTimer = duration;
		}
	}
}
