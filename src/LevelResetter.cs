/*
 * Calls Main.Instance.ResetLevel(0) when the particle system on this object is finished. With
 * resetTime above zero it uses a fixed timetable based on particle lifetime and system duration.
 * Otherwise it waits for the system to go from playing to stopped.
 */
using UnityEngine;

public class LevelResetter : MonoBehaviour {

	public float resetTime = 0f;
	private float endTime;

	private float timer;

	private bool startPlay;

	void Start () {
		if(resetTime>0)
		{
			// For example, resetTime 2, start lifetime 3 and duration 5 give endTime 11.
			endTime = resetTime * GetComponent<ParticleSystem>().startLifetime + GetComponent<ParticleSystem>().duration;
		}
        
	}
	
	void Update () 
	{
		if(resetTime > 0)
		{
			timer += Time.deltaTime;

			// Emission stops after resetTime lifetimes, 6 s in the example, which leaves the
			// system's duration for particles to fade before the reset at 11 s.
			if(timer>=endTime - GetComponent<ParticleSystem>().duration)
			{
				if(GetComponent<ParticleSystem>().isPlaying)
				{
					GetComponent<ParticleSystem>().Stop();
				}
			}
			
			if(timer>=endTime)
			{
				// The timer starts over, so the level resets again every endTime seconds.
				timer = 0;
				Main.Instance.ResetLevel(0);
			}
		}
		else
		{
			if(GetComponent<ParticleSystem>().isPlaying)
			{
				if(!startPlay)
				{
					// The flag records that the system has played, so a system that has not
					// started yet never triggers a reset.
					startPlay = true;
				}
			}
			else
			{
				if(startPlay)
				{
					startPlay = false;
					// Clearing the flag means each playback causes only one reset.
					Main.Instance.ResetLevel(0);
				}
			}
		}
	}
}
