/*
 * Runs a sparkler that burns down through a sequence of sprite parts, one after another, while two
 * position tweens move the fire and wick. Play starts the burn and the wick loop sound. Update
 * drains each part's fill over its own time and then moves to the next part. After the last part
 * it waits endDelay seconds and then resets the tweens and refills every part. Play and Stop share
 * isPlay and timer with Update, and Play only starts again once timer is back to exactly zero.
 */
using UnityEngine;

public class BengFire : MonoBehaviour {

	public TweenPosition firePos;
	public TweenPosition wickTween;

    public GameObject sparksObject;

    public AudioClip soundWick;

    public UI2DSprite[] bengStickParts;
    public float[] timeFirePart;

	public int indexPart;
	public float timer;

    public float endDelay;

    public bool isPlay;

	void Awake()
	{
		// Adds every part's time to the tween durations, so fire and wick travel over the full burn.
		for(int i=0; i<timeFirePart.Length; i++)
		{
			firePos.duration += timeFirePart[i];
			wickTween.duration += timeFirePart[i];
		}
	}

	void Start () {

	}

	void Update () {

        if(isPlay)
		{
			if(timer>0)
			{
				timer -= Time.deltaTime;

                // Fill is the share of this part's time that is left; for example, a 2 s part with
                // 0.5 s left gives 0.25.
                bengStickParts[indexPart].fillAmount = timer / timeFirePart[indexPart];

            }
			else if(indexPart<timeFirePart.Length-1)
			{
				indexPart++;

				timer = timeFirePart[indexPart];
			}
			else
			{
				isPlay = false;

                this.sparksObject.SetActive(false);
                AudioPlayerScript.Instance.StopLoopSound();
				// The burn has ended, so the same timer now counts the pause before the reset
				// below.
				timer = endDelay;
			}
		}
		else if(timer>0)
		{
			timer -= Time.deltaTime;
		}
		else
		{
			// This branch runs on every idle frame once the delay is over, so the reset is
			// repeated while idle; it sets timer to exactly 0, which Play requires.
			firePos.enabled = false;
			firePos.ResetToBeginning();

			wickTween.enabled = false;
			wickTween.ResetToBeginning();

            for (int i = 0; i < bengStickParts.Length; i++)
            {
                bengStickParts[i].fillAmount = 1f;
            }

            this.sparksObject.SetActive(false);
            timer = 0;
		}
	}

	public void Play()
	{
		// Play is ignored while burning and during the end delay, because both keep timer above
		// zero.
		if(!isPlay&&timer==0)
		{
            isPlay = true;
			indexPart = 0;
			timer = timeFirePart[indexPart];

			firePos.enabled = true;
			wickTween.enabled = true;

            sparksObject.SetActive(true);
            AudioPlayerScript.Instance.PlayLoopSound(soundWick.name);
        }
	}

    public void Stop()
    {
        // Unlike the natural end, Stop skips endDelay and resets everything at once; setting timer
        // to 0 lets Play start again straight away.
        isPlay = false;
        AudioPlayerScript.Instance.StopLoopSound();
        firePos.enabled = false;
        firePos.ResetToBeginning();

        wickTween.enabled = false;
        wickTween.ResetToBeginning();

        this.sparksObject.SetActive(false);

        for (int i = 0; i < bengStickParts.Length; i++)
        {
            bengStickParts[i].fillAmount = 1f;
        }
        timer = 0;
    }
}
