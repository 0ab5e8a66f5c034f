/*
 * Plays a playlist on this object's AudioSource, either in order with wrap-around or at random,
 * starting a new track whenever the source has stopped. With dontDestroy set, it keeps one
 * instance across scene loads and destroys later copies. An empty playlist turns playback off at
 * Start.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class MusicPlayer : MonoBehaviour {

    public static MusicPlayer Instance;

    public bool dontDestroy;

	public AudioClip[] playlist;
	public MusicPlayerMode musicPlayerMode = MusicPlayerMode.NormalPlay;
	private AudioSource audioSource;

	/// <summary>
	/// In normal mode this holds the index of the next track to play; in random mode it holds the
	/// track that just played.
	/// </summary>
	private int lastTrackID = 0;
	private int randomTrackID = 0;

	private bool canPlay = true;

	void Awake()
	{
        if (dontDestroy)
        {
            if (Instance != null)
            {
                Destroy(this.gameObject);
            }
            else
            {
                Instance = this;
                DontDestroyOnLoad(this.gameObject);
            }
        }
        else
        {
            Instance = this;
        }
	}

	void Start () {
        audioSource = GetComponent<AudioSource>();

        //Удаляем родителя, если он есть.
        transform.parent = null;

        if (isEmpty())
		{
			// With no clips, Update never indexes the empty playlist.
			canPlay = false;
		}
	
	}
	
	void Update () {
        if (canPlay)
        {
            switch (musicPlayerMode)
            {
                case MusicPlayerMode.NormalPlay:
                    NormalPlay();
                    break;
                case MusicPlayerMode.RandomPlay:
                    RandomPlay();
                    break;
            }
        }
	}

    void RandomPlay()
    {
		// A candidate is drawn every frame, but it is only used when the source is idle.
		randomTrackID = Random.Range(0, playlist.Length);

		// A candidate equal to the last track is redrawn once, so a repeat is made less likely but
		// can still happen.
		if(randomTrackID==lastTrackID)
		{
			randomTrackID = Random.Range(0, playlist.Length);
		}

		if(!audioSource.isPlaying)
		{
			PlayNewTrack(randomTrackID);
			lastTrackID = randomTrackID;
		}
    }

    void NormalPlay()
    {
		// The index wraps after the last track; with 3 clips the order is 0, 1, 2, then 3 is reset
		// to 0.
		if(lastTrackID== playlist.Length)
		{
			lastTrackID = 0;
		}

		if(!audioSource.isPlaying)
		{
			PlayNewTrack(lastTrackID);
			lastTrackID++;
		}
    }

    void PlayNewTrack(int trackID)
    {
		audioSource.clip = playlist[trackID];
		audioSource.Play();
    }

    void StopPlay()
    {
		// Muting keeps the clip playing, so isPlaying stays true and Update does not skip to
		// another track.
		audioSource.mute = true;
    }

    void StartPlay()
    {
		audioSource.mute = false;
    }

    bool isEmpty()
    {
        if (playlist.Length > 0)
        {
			return false;
        }
        return true;
    }
}
