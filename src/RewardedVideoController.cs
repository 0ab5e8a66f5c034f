/*
 * Connects lockable and time-based items to rewarded video ads and their dialogs. Items register
 * here, and their reward handlers are added to AdMob.OnRewardedVideoShown. Choosing the lock
 * dialog or reward dialog removes the other kind of item's handler, so the video reward reaches
 * only the chosen kind. Awake sets Instance and may deactivate the object when AdMob does not use
 * reward videos; Start then raises the load event for items that were waiting.
 */
using UnityEngine;

public class RewardedVideoController : MonoBehaviour {

    public static RewardedVideoController Instance;

    public delegate void RVLoadedEvent();
    public static event RVLoadedEvent OnRewardedVideoControllerLoad;

    public LockItem currentLockItem;
    public TimeBasedItem currentTimeBasedItem;

    public bool clearPrefsOnStart = false;

    public int videoRewardAmount = 300;

    public GameObject lockUI;

    public GameObject lockDialogUI;

    public GameObject rewardDialogUI;
    public UILabel rewardAmountLabel;

    public AudioClip successSound;
    public AudioClip denySound;
    public AudioSource aSource;
    
    void Awake()
	{
        Instance = this;
        // The label shows the reward as, for example, "+300".
        rewardAmountLabel.text = "+" + videoRewardAmount.ToString();
        CheckForVideoAds();
        InitAudioSource();
	}

    void Start()
    {
        // Items enabled before this controller subscribed to this event; without it they would
        // never start.
        if (OnRewardedVideoControllerLoad != null)
        {
            OnRewardedVideoControllerLoad();
        }
    }

	void Update () {
	
	}

    void CheckForVideoAds()
    {
        if(AdMob.Instance != null)
        {
            if(!AdMob.Instance.useRewardBasedVideo)
            {
                // A deactivated object does not get Start, so the load event is not raised in that
                // case.
                this.gameObject.SetActive(false);
            }
        }
    }

    void InitAudioSource()
    {
        aSource = this.gameObject.AddComponent<AudioSource>();
        // Spatial blend 0 plays dialog sounds as 2D, at the same volume wherever the listener is.
        aSource.spatialBlend = 0.0f;
    }

    public void UpdateLockUI(bool flag)
    {
        lockUI.SetActive(!flag);
    }

    public void CloseLockUI()
    {
        lockUI.SetActive(false);
    }

    public void SetLockItem(LockItem item)
    {
        currentLockItem = item;
        // Each call adds one more subscription; Unlock removes one when it runs.
        AdMob.OnRewardedVideoShown += currentLockItem.Unlock;
    }

    public void SetTimeBasedItem(TimeBasedItem item)
    {
        currentTimeBasedItem = item;
        AdMob.OnRewardedVideoShown += currentTimeBasedItem.OnVideoShown;
    }

    public void ShowLockDialog()
    {
        lockDialogUI.SetActive(true);
    }

    public void CloseLockDialog()
    {
        lockDialogUI.SetActive(false);
    }

    public void LockDialogYes()
    {
        if(currentTimeBasedItem != null)
        {
            // The time-based item is detached first so that this video's reward only unlocks the
            // locked item.
            AdMob.OnRewardedVideoShown -= currentTimeBasedItem.OnVideoShown;
            currentTimeBasedItem = null;
        }
        CloseLockDialog();
        ShowVideoBanner();
        PlaySound(successSound);
    }

    public void ShowRewardDialog()
    {
        rewardDialogUI.SetActive(true);
    }

    public void CloseRewardDialog()
    {
        rewardDialogUI.SetActive(false);
    }

    public void RewardDialogYes()
    {
        if (currentLockItem != null)
        {
            // The lock item is detached so that this video only pays the time-based reward.
            AdMob.OnRewardedVideoShown -= currentLockItem.Unlock;
            currentLockItem = null;
        }
        CloseRewardDialog();
        ShowVideoBanner();
    }

    public void VideoReward()
    {
        Debug.LogError("Uncomments strings under this Log!");
    }

    public void ShowVideoBanner()
    {
        if (AdMob.Instance)
        {
            AdMob.Instance.ShowVideoBanner();
        }
        else
        {
            // Without AdMob only a log line is written, and no reward event is raised.
            Debug.Log("Video Show");
        }
    }

    public void PlaySound(AudioClip clip)
    {
        aSource.PlayOneShot(clip);
    }
}
