/*
 * Keeps the best score in a static field backed by PlayerPrefs, and passes banner requests on to
 * AdMob when an AdMob instance exists. With dontDestroy set, the first instance survives scene
 * loads and later copies destroy their own object. Each Awake loads the stored best score again.
 */
using UnityEngine;

public class GameSettings : MonoBehaviour
{
    public static GameSettings Instance;
    public bool dontDestroy = true;

    public static int bestScore;

    public static bool isGameStarted;

    public static string bestScoreSaveKey = "BestScore";

    void Awake()
    {
        if (dontDestroy)
        {
            if (Instance != null)
            {
                // A copy is destroyed, but the rest of Awake still runs and loads the best score
                // again.
                Destroy(this.gameObject);
            }
            else
            {
                Instance = this;
                DontDestroyOnLoad(this);
            }
        }
        else
        {
            Instance = this;
        }

        GameSettings.bestScore = GameSettings.GetBestScore();
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }


    public static int GetBestScore()
    {
        // PlayerPrefs.GetInt returns 0 when no score has been saved yet.
        return PlayerPrefs.GetInt(GameSettings.bestScoreSaveKey);
    }

    public static void SaveNewBestScore(int value)
    {
        GameSettings.bestScore = value;
        // Only the new value is written; the caller decides whether it beats the old best.
        PlayerPrefs.SetInt(GameSettings.bestScoreSaveKey, value);
    }

    public static void ReloadNormalBanner()
    {
        // Without an AdMob instance, the call does nothing.
        if(AdMob.Instance)
        {
            AdMob.Instance.ReloadNormalBanner();
        }
    }

    public static void ShowInterstitialBanner()
    {
        if(AdMob.Instance)
        {
            AdMob.Instance.ShowInterstitialBanner();
        }
    }
}
