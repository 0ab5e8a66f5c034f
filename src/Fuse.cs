/*
 * Counts down a fuse after Play, shrinking the fuse sprite in step with the time left, and then
 * fires the effect object. For petard-type items it also toggles the main camera once, when 30% of
 * the time is left, and hides the petard sprite when the effect fires. Stop puts back the timer,
 * sprites, tween, camera flag and effect, so the same fuse can be lit again.
 */
using UnityEngine;

public class Fuse : MonoBehaviour {

	public PetardType type;
    public FuseWorkType fuseWorkTime;
    public GameObject effectObject;

    public GameObject sparksObject;

    public AudioClip fuseSound;
    public AudioClip effectSound;

    public PlaySound soundScript;

	public float timer = 5;

    private TweenPosition moveScript;

    public UI2DSprite fuseSprite;
    public UI2DSprite petardSprite;

    private float startSpriteFill;

    private bool isPlay;

	private float tmpTimer;
    private bool toggleCamera;

	void Start () {
		// The UI2DSprite on this object replaces whatever the fuseSprite field held before Start.
		fuseSprite = GetComponent<UI2DSprite>();

        moveScript = GetComponentInChildren<TweenPosition>();

        tmpTimer = timer;

        // The fill at Start is kept as the full-length value, so a fuse sprite that begins
        // part-filled shrinks from there.
        this.startSpriteFill = this.fuseSprite.fillAmount;
	}

	void Update () {
        if(this.isPlay)
        {
            UpdateTimer();
        }
	}

    void UpdateTimer()
    {
        tmpTimer -= Time.deltaTime;

        // Clamping keeps tmpTimer at 0 once it is reached, which lets the equality test below hold
        // on later frames.
        tmpTimer = Mathf.Clamp(tmpTimer, 0, timer);
        // Fill scales with the time left; for example, with timer 5, 2.5 s left and a start fill
        // of 0.8, the fill is 0.4.
        this.fuseSprite.fillAmount = startSpriteFill * tmpTimer/timer;

        // The check on the effect being inactive makes the effect start only once per run.
        if(tmpTimer == 0 && !this.effectObject.activeSelf)
        {
            PlayEffect();
        }

        if(this.type == PetardType.FireworkOff  || this.type == PetardType.Petard)
        {
            // The camera toggles once per run, at 30% of the time left; with timer 5 that is when
            // 1.5 s remain.
            if (tmpTimer <= timer * 0.3f && !toggleCamera)
            {
                toggleCamera = true;
                Main.Instance.ToggleCamera();
            }
        }
    }

    void PlayEffect()
    {
       
        this.effectObject.SetActive(true);
        this.sparksObject.SetActive(false);

        AudioPlayerScript.Instance.StopLoopSound();

        if (this.type == PetardType.Petard || this.type == PetardType.FireworkOff)
        {
            this.petardSprite.enabled = false;
            AudioPlayerScript.Instance.PlaySound(this.effectSound.name);
        }
    }

    public void Play()
    {
        if(!this.isPlay)
        {
            this.isPlay = true;
            this.moveScript.PlayForward();

            this.sparksObject.SetActive(true);
            AudioPlayerScript.Instance.PlayLoopSound(this.fuseSound.name);
        }

    }

    public void Stop()
    {
        if (this.isPlay)
        {
            this.isPlay = false;

            this.sparksObject.SetActive(false);
            this.moveScript.enabled = false;
            this.moveScript.ResetToBeginning();

            this.tmpTimer = timer;

            this.fuseSprite.fillAmount = this.startSpriteFill;
            this.petardSprite.enabled = true;

            // Clearing this flag lets the next run toggle the camera again.
            toggleCamera = false;

            this.effectObject.SetActive(false);

            if (soundScript)
            {
                soundScript.Reset();
            }
        }
    }
}
