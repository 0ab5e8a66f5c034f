/*
 * Runs a burning-fuse countdown: Play starts tweens, sparks and the looping fuse sound, Update
 * drains the fuse sprite and sets off each PetardLine in turn, and Stop resets tweens, sprite,
 * sound and every line.
 */
using UnityEngine;

public class PetardLent : MonoBehaviour
{
	public PetardLine[] lines;
	public int currentLine = 0;
	public GameObject sparksObject;
	public float timer = 7f;
	public float delayBoom = 0.2f;
	public UI2DSprite fuseSprite;
	public AudioClip fuseSound;
	public TweenPosition moveScript;
	public TweenPosition moveWick;
	private bool isPlay = false;
	private float tmpTimer;
	private float boomDeltaTime;
	
	void Start()
	{
		fuseSprite = GetComponent<UI2DSprite>();
		tmpTimer = timer;
		// With timer 7, delayBoom 0.2 and 4 lines, each step is 1.7 seconds.
		boomDeltaTime = (timer - delayBoom) / lines.Length;
	}
	
	void Update()
	{
		if (isPlay)
		{
			UpdateTimer();
		}
	}
	
	void UpdateTimer()
	{
		tmpTimer -= Time.deltaTime;
		tmpTimer = Mathf.Clamp(tmpTimer, 0, timer);
		fuseSprite.fillAmount = tmpTimer / timer;
		// Stop runs before the line check so that at zero the index is back to 0 and lines is
		// never read past its end.
		if (tmpTimer == 0) Stop();
		// Line n fires when the time left reaches step times the lines not yet fired, so at 6.8,
		// 5.1, 3.4 and 1.7 seconds left, at most one each frame.
		if (tmpTimer <= boomDeltaTime * (lines.Length - currentLine))
		{
			PlayEffect();
		}
	}
	
	void PlayEffect()
	{
		lines[currentLine].Boom();
		currentLine++;
	}
	
	public void Play()
	{
		if (!isPlay)
		{
			isPlay = true;
			moveScript.PlayForward();
			moveWick.PlayForward();
			sparksObject.SetActive(true);
			AudioPlayerScript.Instance.PlayLoopSound(fuseSound.name);
		}
	}
	
	public void Stop()
	{
		if (isPlay)
		{
			isPlay = false;
			sparksObject.SetActive(false);
			moveScript.enabled = false;
			moveScript.ResetToBeginning();
			moveWick.enabled = false;
			moveWick.ResetToBeginning();
			tmpTimer = timer;
			fuseSprite.fillAmount = 1f;
			AudioPlayerScript.Instance.StopLoopSound();
			currentLine = 0;
			foreach (PetardLine line in lines)
			{
				line.Reset();
			}
		}
	}
}
