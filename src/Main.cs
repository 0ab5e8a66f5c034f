/*
 * Runs level play and a two-state camera view through one scene-wide instance. LoadLevel activates
 * one entry of levels and caches its Fuse and PetardLent, ResetLevel stops those cached pieces and
 * returns to the near view, and CloseLevel hides the level, shows level select and forces a full
 * reset. ToggleCamera and ResetCamera share the farCamera flag, which stays in step with whichever
 * UI camera is active.
 */
using UnityEngine;

public class Main : MonoBehaviour {
	
	/// <summary>
	/// Assigned in Awake, so it is null until this object has woken.
	/// </summary>
	public static Main Instance;
	public int levelIndex;
	public GameObject[] levels;
	
	public Fuse currentLevel;
	public PetardLent currentLevelPetardLent;
	
	public Camera nearUICamera;
	public Camera farUICamera;
	public Camera particleCamera;
	
	public float nearCamSize = 1f;
	public float farCamSize = 7f;
	public TweenOrthoSize[] cameraSizeTween;
	public TweenPosition[] cameraPositionTween;
	
	private bool farCamera;
	private bool gameStarted;
	
	void Awake(){
		Instance = this;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(gameStarted){
			
		}
	}
	
	
	public void ToggleCamera(){
		farCamera = !farCamera;
		// Going far plays the tweens forward. Going back disables and rewinds them instead of
		// reversing, so the near view snaps back rather than animating.
		if(farCamera){
			nearUICamera.gameObject.SetActive(false);
			farUICamera.gameObject.SetActive(true);
			particleCamera.orthographicSize = farCamSize;
			foreach(TweenOrthoSize tweenSize in cameraSizeTween){
				tweenSize.PlayForward();
			}
			foreach(TweenPosition tweenPos in cameraPositionTween){
				tweenPos.PlayForward();
			}
		}else if(!farCamera){
			nearUICamera.gameObject.SetActive(true);
			farUICamera.gameObject.SetActive(false);
			particleCamera.orthographicSize = nearCamSize;
			foreach(TweenOrthoSize tweenSize in cameraSizeTween){
				tweenSize.enabled = false;
				tweenSize.ResetToBeginning();
			}
			foreach(TweenPosition tweenPos in cameraPositionTween){
				tweenPos.enabled = false;
				tweenPos.ResetToBeginning();
			}
		}
	}
	
	void ResetCamera(){
		farCamera = false;
		nearUICamera.gameObject.SetActive(true);
		farUICamera.gameObject.SetActive(false);
		particleCamera.orthographicSize = nearCamSize;
		foreach(TweenOrthoSize tweenSize in cameraSizeTween){
			tweenSize.enabled = false;
			tweenSize.ResetToBeginning();
		}
		foreach(TweenPosition tweenPos in cameraPositionTween){
			tweenPos.enabled = false;
			tweenPos.ResetToBeginning();
		}
	}
	
	/// <summary>
	/// Mode 0 also stops PetardLent and, on the second level, BengFire. Mode 1 stops only the fuse,
	/// and any other value does nothing.
	/// </summary>
	public void ResetLevel(int mode = 0){
		// 0 = fully reset current level
		// 1 = only reset camera and fuse
		if(mode == 0){
		
			ResetCamera();
			if(currentLevel){
				currentLevel.Stop();
			}
			if(currentLevelPetardLent){
				currentLevelPetardLent.Stop();
			}
			// Special Level reset, level 2
			if(levelIndex == 1){
				// BengFire is looked up on the level root itself, not on its children.
				levels[levelIndex].GetComponent<BengFire>().Stop();
			}
		}else if(mode == 1){
			ResetCamera();
			if(currentLevel){
				currentLevel.Stop();
			}
		}
	}
	
	public void LoadLevel(int levelIndex){
		// ResetLevel and CloseLevel act on this stored index. Any previously active level is left
		// as it is.
		this.levelIndex = levelIndex;
		levels[levelIndex].SetActive(true);
		currentLevelPetardLent = levels[levelIndex].GetComponentInChildren<PetardLent>();
		// GetComponentInChildren returns null when no match exists, and ResetLevel checks both
		// cached references before stopping them.
		currentLevel = levels[levelIndex].GetComponentInChildren<Fuse>();

		gameStarted = true;
	}
	
	public void CloseLevel(){
		// Bring out the Ad
		if(AdMob.Instance){
			AdMob.Instance.ShowInterstitialBanner();
		}
		SelectLevel.Instance.ShowLevelSelect();
		levels[levelIndex].SetActive(false);
		gameStarted = false;
		
		// Force full reset
		ResetLevel();
		currentLevel = null;
		AudioPlayerScript.Instance.StopLoopSound();
	}
}
