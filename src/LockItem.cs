/*
 * Tracks whether an item has been unlocked by a rewarded video, keeping the state in PlayerPrefs
 * under "lockitem_" plus itemIndex. It waits for RewardedVideoController, subscribing to its load
 * event if it is not there yet. It then registers with the controller and shows either the
 * controller's shared lock UI or its own lockUI. Unlock runs when AdMob reports a shown video,
 * through the subscription the controller adds, and removes itself afterwards.
 */
using UnityEngine;

public class LockItem : MonoBehaviour {

    public bool lockOnStart;
    public bool available;
    public int itemIndex;
    public bool useGlobalLock = true;
    public GameObject lockUI;

    RewardedVideoController vc;

	void OnEnable()
	{
        if (RewardedVideoController.Instance == null)
        {
            Debug.LogWarning("RewardedVideoController not found!");
            // RewardedVideoController raises this event from its Start, so an item enabled before
            // the controller still gets set up.
            RewardedVideoController.OnRewardedVideoControllerLoad += InitLockItem;
        }
        else
        {
            InitLockItem();
        }
	}

    void OnDisable()
    {
        RewardedVideoController.OnRewardedVideoControllerLoad -= InitLockItem;
        if (vc != null)
        {
            vc.CloseLockUI();
        }
        AdMob.OnRewardedVideoShown -= Unlock;
    }
	void Start () {
	
	}
	
	void Update () {
	
	}

    void InitLockItem()
    {
        vc = RewardedVideoController.Instance;

        if (useGlobalLock)
        {
            // Registering also subscribes Unlock to AdMob.OnRewardedVideoShown.
            vc.SetLockItem(this);
        }

        // An index with nothing stored reads as 0, which means locked.
        available = PlayerPrefs.GetInt("lockitem_" + itemIndex.ToString(), 0) == 1;

        // A lockOnStart item that is already unlocked takes neither branch, so no lock UI update
        // is made here.
        if (lockOnStart && !available)
        {
            Lock();
        }
        else if (!lockOnStart)
        {
            // An item without lockOnStart is unlocked and stored as 1 on every init.
            Unlock();
        }
    }

    void UpdateLockUI(bool flag)
    {
        if (useGlobalLock)
        {
            if (vc != null)
            {
                vc.UpdateLockUI(flag);
            }
        }
        else
        {
            if (lockUI != null)
            {
                // The flag means available, so the lock overlay shows only while the item is
                // locked.
                lockUI.SetActive(!flag);
            }
            else
            {
                Debug.LogWarning("Item's local LockUI not found!");
            }
        }
    }

    public void ShowLockDialog()
    {
        if (vc != null)
        {
            // This item becomes the controller's current one again before the dialog opens, adding
            // another reward subscription.
            vc.SetLockItem(this);
            vc.ShowLockDialog();
        }
    }

    public void Unlock()
    {
        available = true;

        PlayerPrefs.SetInt("lockitem_" + itemIndex.ToString(), 1);
        UpdateLockUI(available);
		AdMob.OnRewardedVideoShown -= Unlock;
    }

    public void Lock()
    {
        available = false;
        PlayerPrefs.SetInt("lockitem_" + itemIndex.ToString(), 0);
        UpdateLockUI(available);
    }
}
