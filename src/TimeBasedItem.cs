using UnityEngine;

/// <summary>
/// An item whose time grows by the controller's videoRewardAmount for each rewarded video watched.
/// </summary>
public class TimeBasedItem : MonoBehaviour {

    public float time;

    public void ShowRewardDialog()
    {
        RewardedVideoController vc = RewardedVideoController.Instance;
        if (vc != null)
        {
            vc.SetTimeBasedItem(this);
            vc.ShowRewardDialog();
        }
    }

    public void OnVideoShown()
    {
        time += RewardedVideoController.Instance.videoRewardAmount;
        // One reward per video: this removes the subscription added by SetTimeBasedItem.
        AdMob.OnRewardedVideoShown -= OnVideoShown;
    }
}
