/*
 * Drives the example scene through SceneTest: each test starts the game, sends taps as command
 * strings, moves time on with Wait and checks objects found by name, component values, saved
 * PlayerPrefs and the lines the game printed. Printed output and PlayerPrefs are cleared only when
 * a test instance is built, so counts and saved values carry across repeated StartGame calls
 * inside one test, and several tests rely on that. Waits add up, so each expected state follows
 * from the running total since the last tap.
 */
using System;
using UnityEngine;
using Xunit;

// One test a job of the game, through the example's scene and its taps.
public class JobTests : SceneTest
{
	[Fact]
	public void ChooseLevelWrapsAndLoadsIt()
	{
		StartGame();
		// Levels wrap: switching left from the first level selects the third, and switching right
		// from the third returns to the first.
		Tap("SelectLevel SwitchLeft");
		Assert.True(Find("Preview3").activeSelf);
		Assert.False(Find("Preview1").activeSelf);
		Tap("SelectLevel SwitchRight");
		Assert.True(Find("Preview1").activeSelf);
		Assert.False(Find("Preview3").activeSelf);
		Tap("SelectLevel SwitchLeft");
		// Left again reselects level 3, so loading it must make the strip level the current one.
		Tap("SelectLevel LoadLevel");
		Assert.Equal(MenuState.Game, Menu.Instance.state);
		Assert.False(Find("LevelSelectUI").activeSelf);
		Assert.True(Find("Level3").activeSelf);
		Assert.Same(Get<PetardLent>("PetardLent"), Main.Instance.currentLevelPetardLent);
	}

	[Fact]
	public void FuseBurnsDownToTheBlast()
	{
		StartGame();
		Tap("SelectLevel LoadLevel");
		Assert.Same(Get<Fuse>("Fuse"), Main.Instance.currentLevel);
		Tap("Fuse Play");
		Assert.Single(Printed("sound: fuse"));
		Assert.True(Find("FuseSparks").activeSelf);
		// Times add up from the tap: 2.5 s here, 3.5 s at the camera switch and 5 s at the blast.
		Wait(2.5f);
		// 0.8 of the drawn fuse times 2.48 s left of 5.
		Assert.InRange(Get<UI2DSprite>("Fuse").fillAmount, 0.39f, 0.40f);
		Assert.True(Find("NearCamera").activeSelf);
		Wait(1f);
		Assert.True(Find("FarCamera").activeSelf);
		Assert.False(Find("NearCamera").activeSelf);
		Assert.Equal(7f, Main.Instance.particleCamera.orthographicSize);
		Wait(1.5f);
		Assert.Equal(1f, Get<TweenOrthoSize>("FarCamera").tweenFactor);
		Assert.True(Find("Blast").activeSelf);
		Assert.False(Find("FuseSparks").activeSelf);
		Assert.False(Get<UI2DSprite>("Petard").enabled);
		Assert.Single(Printed("sound: boom"));
		Assert.False(LoopPlaying());
		// Stopping after the blast puts every part back: the fuse fill, the petard sprite, the
		// blast object and the fire tween.
		Tap("Fuse Stop");
		Assert.Equal(0.8f, Get<UI2DSprite>("Fuse").fillAmount);
		Assert.False(Find("Blast").activeSelf);
		Assert.True(Get<UI2DSprite>("Petard").enabled);
		Assert.Equal(0f, Get<TweenPosition>("FuseFire").tweenFactor);
	}

	[Fact]
	public void LevelResetsOnceTheEffectHasFinished()
	{
		StartGame();
		Tap("SelectLevel LoadLevel");
		// Two lights in a row show that the reset leaves the level playable again: 6 s passes the
		// 5 s burn, and 1.5 s more lets the effect finish.
		for (int light = 1; light <= 2; light++)
		{
			Tap("Fuse Play");
			Wait(6f);
			Assert.True(Find("Blast").activeSelf);
			// The effect's own sound, at every light.
			Assert.Equal(light, Printed("sound: petard").Length);
			Wait(1.5f);
			Assert.False(Find("Blast").activeSelf);
			Assert.True(Find("NearCamera").activeSelf);
			Assert.Equal(0.8f, Get<UI2DSprite>("Fuse").fillAmount);
		}
	}

	[Fact]
	public void SparklerBurnsPartByPartAndIsWholeAfterTheDelay()
	{
		StartGame();
		Tap("SelectLevel SwitchRight");
		Tap("SelectLevel LoadLevel");
		Tap("Level2 Play");
		Assert.Single(Printed("sound: wick"));
		Assert.True(Find("SparklerSparks").activeSelf);
		Wait(1f);
		Assert.InRange(Get<UI2DSprite>("StickPart1").fillAmount, 0.3f, 0.34f);
		Assert.Equal(1f, Get<UI2DSprite>("StickPart2").fillAmount);
		// 5.5 s after the tap; 5.5 / 6 is about 0.92, inside the tween range checked below.
		Wait(4.5f);
		// The last part burns, and the tweens run on over the whole 6 s burn.
		Assert.InRange(Get<UI2DSprite>("StickPart3").fillAmount, 0.01f, 0.99f);
		Assert.InRange(Get<TweenPosition>("SparklerFire").tweenFactor, 0.85f, 0.99f);
		Assert.InRange(Get<TweenPosition>("SparklerWick").tweenFactor, 0.85f, 0.99f);
		// At 6.2 s the burn is over, with the sparks off, the loop silent and the first part
		// burnt; 1.1 s later, at 7.3 s, the sticks are whole again.
		Wait(0.7f);
		Assert.False(Find("SparklerSparks").activeSelf);
		Assert.False(LoopPlaying());
		Assert.Equal(0f, Get<UI2DSprite>("StickPart1").fillAmount);
		Wait(1.1f);
		Assert.Equal(1f, Get<UI2DSprite>("StickPart1").fillAmount);
		Assert.Equal(0f, Get<TweenPosition>("SparklerFire").tweenFactor);
	}

	[Fact]
	public void PetardStripBlastsLineByLine()
	{
		StartGame();
		Tap("SelectLevel SwitchLeft");
		Tap("SelectLevel LoadLevel");
		Tap("PetardLent Play");
		Assert.Single(Printed("sound: fuse"));
		Wait(0.24f);
		Assert.True(Find("Petard1aBlast").activeSelf);
		Assert.False(Get<UI2DSprite>("LineFuse1").enabled);
		Assert.False(Find("Petard1bBlast").activeSelf);
		Wait(0.5f);
		Assert.True(Find("Petard1bBlast").activeSelf);
		Assert.Equal(2, Printed("sound: petard").Length);
		Wait(2.5f);
		Assert.Equal(4, Printed("sound: petard").Length);
		Assert.False(Find("Petard3aBlast").activeSelf);
		Wait(2f);
		Assert.Equal(6, Printed("sound: petard").Length);
		Wait(2f);
		Assert.False(Find("Petard3bBlast").activeSelf);
		Assert.True(Get<UI2DSprite>("Petard1a").enabled);
		Assert.True(Get<UI2DSprite>("LineFuse1").enabled);
		Assert.Equal(1f, Get<UI2DSprite>("PetardLent").fillAmount);
		Assert.False(Find("StripSparks").activeSelf);
	}

	[Fact]
	public void CloseLevelShowsAnAdAndResetsTheLevel()
	{
		StartGame();
		Tap("SelectLevel LoadLevel");
		Tap("Fuse Play");
		// 4 s is inside the 5 s burn, so closing mid-burn must still reset the fuse, the sparks
		// and the sound loop.
		Wait(4f);
		Tap("Main CloseLevel");
		Assert.Single(Printed("interstitial ad shown"));
		Assert.True(Find("LevelSelectUI").activeSelf);
		Assert.Equal(MenuState.LevelSelect, Menu.Instance.state);
		Assert.False(Find("Level1").activeSelf);
		Assert.True(Find("NearCamera").activeSelf);
		Assert.Equal(0.8f, Get<UI2DSprite>("Fuse").fillAmount);
		Assert.False(Find("FuseSparks").activeSelf);
		Assert.False(LoopPlaying());
		Assert.Null(Main.Instance.currentLevel);
	}

	[Fact]
	public void PauseStopsTimeAndResumeReturnsToPlay()
	{
		StartGame();
		Tap("SelectLevel LoadLevel");
		Tap("Fuse Play");
		// The fill is read once the menu is open; with the time scale at 0 it must not change over
		// the next second.
		Tap("Menu ShowGameMenu");
		float fill = Get<UI2DSprite>("Fuse").fillAmount;
		Wait(1f);
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(fill, Get<UI2DSprite>("Fuse").fillAmount);
		Assert.True(Find("GameMenu").activeSelf);
		Assert.False(Find("GameMenuButton").activeSelf);
		Tap("Menu CloseGameMenu");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Find("GameMenu").activeSelf);
		Assert.True(Find("GameMenuButton").activeSelf);
		Assert.Equal(MenuState.Game, Menu.Instance.state);
		Assert.Equal(1f, AudioListener.volume);
	}

	[Fact]
	public void WinAndLoseShowTheirPanelOnTheNextFrame()
	{
		StartGame();
		// Win and GameOver only take effect on the next frame, so one Host.Frame runs before each
		// panel is checked.
		Menu.Instance.Win();
		Assert.False(Find("WinMenu").activeSelf);
		Host.Frame(Program.FrameLength);
		Assert.True(Find("WinMenu").activeSelf);
		Assert.Equal(1f, Time.timeScale);
		// Losing, unlike winning, stops time and mutes every audio source.
		Menu.Instance.GameOver();
		Host.Frame(Program.FrameLength);
		Assert.True(Find("LooseMenu").activeSelf);
		Assert.Equal(0f, Time.timeScale);
		Assert.All(Find("Audio").GetComponents<AudioSource>(), source => Assert.True(source.mute));
	}

	[Fact]
	public void MuteIsSavedAndReadOnTheNextStart()
	{
		StartGame();
		// Outside play the volume drops.
		Assert.Equal(0.3f, AudioListener.volume);
		// Muting sets the volume to 0 and saves AudioMute as 0; the default of 1 in the read makes
		// a missing key fail the check.
		Tap("Menu MuteSound");
		Tap("MuteButton OnClick");
		Assert.Equal(0f, AudioListener.volume);
		Assert.Equal(0, PlayerPrefs.GetInt("AudioMute", 1));
		Assert.Equal("sound_off", Get<UIButton>("MuteButton").normalSprite);
		// PlayerPrefs are cleared only in the constructor, so this second start reads the saved
		// mute.
		StartGame();
		Assert.Equal(0f, AudioListener.volume);
		Assert.Equal("sound_off", Get<UIButton>("MuteButton").normalSprite);
		// Unmuting saves 1, and the default of 0 again catches a missing key.
		Tap("Menu MuteSound");
		Assert.Equal(1, PlayerPrefs.GetInt("AudioMute", 0));
		Assert.Equal(0.3f, AudioListener.volume);
	}

	[Fact]
	public void QuitEndsTheApplication()
	{
		StartGame();
		bool quit = false;
		// The handler is removed before asserting, so it does not stay on the static event for
		// later tests.
		Action onQuit = () => quit = true;
		Application.quitting += onQuit;
		Tap("Menu QuitGame");
		Application.quitting -= onQuit;
		Assert.True(quit);
	}

	[Fact]
	public void MusicPlaysThePlaylistInOrder()
	{
		StartGame();
		Wait(5.5f);
		// The prefix matches both track1 and track2; after 5.5 s the two-track playlist has
		// wrapped back to track1.
		Assert.Equal(new[] { "sound: track1", "sound: track2", "sound: track1" }, Printed("sound: track"));
		// With an empty playlist nothing new plays, and the count stays 3 because output gathers
		// across starts within one test.
		StartGame(() => Get<MusicPlayer>("Music").playlist = new AudioClip[0]);
		Wait(1f);
		Assert.Equal(3, Printed("sound: track").Length);
		// A kept player plays on through a scene load, and the new scene's copy is gone.
		StartGame(() => Get<MusicPlayer>("Music").dontDestroy = true);
		Find("Music").name = "FirstMusic";
		StartGame(() => Get<MusicPlayer>("Music").dontDestroy = true);
		Wait(1f);
		Assert.Null(Find("Music"));
		Assert.Equal(4, Printed("sound: track").Length);
		// The kept player is destroyed so that it is not left in later tests' scenes.
		UnityEngine.Object.Destroy(Find("FirstMusic"));
	}

	[Fact]
	public void EffectSoundsPlayWhenParticlesAreBornAndDie()
	{
		// Both objects come from Sparkle: 0.5 s of emission at 10 particles a second, each
		// particle living 0.5 s.
		StartGame(() =>
		{
			Sparkle("Births", SoundPlayTime.Birth, "boom");
			Sparkle("Deaths", SoundPlayTime.Death, "petard");
		});
		// At about 0.3 s some particles are born but none has reached its 0.5 s lifetime, so there
		// are births and no deaths.
		Wait(0.3f);
		Assert.NotEmpty(Printed("sound: boom"));
		Assert.Empty(Printed("sound: petard"));
		// By about 1.8 s emission ended at 0.5 s and the last particle died near 1 s; the two
		// systems run alike, so the birth sounds match the death sounds.
		Wait(1.5f);
		Assert.Equal(Printed("sound: boom").Length, Printed("sound: petard").Length);
	}

	[Fact]
	public void RewardedVideoUnlocksTheItemForGood()
	{
		StartGame();
		Tap("SelectLevel SwitchLeft");
		Assert.True(Find("LockUI").activeSelf);
		Tap("Preview3 ShowLockDialog");
		Assert.True(Find("LockDialog").activeSelf);
		Tap("RewardedVideo LockDialogYes");
		Assert.Single(Printed("rewarded video shown"));
		Assert.Single(Printed("sound: success"));
		Assert.False(Find("LockDialog").activeSelf);
		Assert.False(Find("LockUI").activeSelf);
		// The unlock is saved under lockitem_3, and the next start, which keeps PlayerPrefs, shows
		// the item as available.
		Assert.Equal(1, PlayerPrefs.GetInt("lockitem_3"));
		StartGame();
		Tap("SelectLevel SwitchLeft");
		Assert.False(Find("LockUI").activeSelf);
		Assert.True(Get<LockItem>("Preview3").available);
		// With rewarded video turned off before waking, its button is hidden.
		StartGame(() => Get<AdMob>("AdMob").useRewardBasedVideo = false);
		Assert.False(Find("RewardedVideo").activeSelf);
	}

	[Fact]
	public void RewardedVideoRewardsTheTimeBasedItem()
	{
		StartGame();
		Tap("TimeItem ShowRewardDialog");
		Assert.True(Find("RewardDialog").activeSelf);
		Assert.Equal("+300", Get<UILabel>("RewardLabel").text);
		Tap("RewardedVideo RewardDialogYes");
		Assert.False(Find("RewardDialog").activeSelf);
		Assert.Equal(300f, Get<TimeBasedItem>("TimeItem").time);
	}

	[Fact]
	public void BestScoreIsReadAndSavedByTheOneGameSettings()
	{
		// Set before the start so that GameSettings reads it while waking.
		PlayerPrefs.SetInt("BestScore", 42);
		StartGame();
		Assert.Equal(42, GameSettings.bestScore);
		GameSettings.SaveNewBestScore(50);
		Assert.Equal(50, PlayerPrefs.GetInt("BestScore"));
		// A second GameSettings destroys its own object, so the copy tests false while the first
		// instance stays.
		GameObject copy = new GameObject("SecondSettings");
		copy.AddComponent<GameSettings>();
		Assert.False(copy);
		Assert.True(GameSettings.Instance);
	}

	[Fact]
	public void GameReachesTheAdServiceWhereThereIsOne()
	{
		StartGame();
		GameSettings.ReloadNormalBanner();
		GameSettings.ShowInterstitialBanner();
		Assert.Single(Printed("banner ad reloaded"));
		Assert.Single(Printed("interstitial ad shown"));
		// Once the ad object is gone, showing an interstitial prints nothing more and the count
		// stays 1.
		UnityEngine.Object.Destroy(Find("AdMob"));
		GameSettings.ShowInterstitialBanner();
		Assert.Single(Printed("interstitial ad shown"));
	}

	[Fact]
	public void TapsToggleObjectsAndTexture()
	{
		StartGame();
		// In the default mode each tap swaps: the info panel replaces the menu panel and the
		// texture turns from day to night, and the next taps swap both back.
		Tap("InfoButton OnClick");
		Tap("Background OnClick");
		Assert.False(Find("MenuPanel").activeSelf);
		Assert.True(Find("InfoPanel").activeSelf);
		Assert.Equal("night", Get<UITexture>("Background").mainTexture.name);
		Tap("InfoButton OnClick");
		Tap("Background OnClick");
		Assert.True(Find("MenuPanel").activeSelf);
		Assert.False(Find("InfoPanel").activeSelf);
		Assert.Equal("day", Get<UITexture>("Background").mainTexture.name);
		StartGame(() =>
		{
			Get<ToggleObjectsOnClick>("InfoButton").switchType = SwitchType.OneSide;
			Get<ToggleTextureOnClick>("Background").switchType = SwitchType.OneSide;
		});
		// In OneSide mode two taps leave the panels as they began, while the texture stays on
		// night.
		Tap("InfoButton OnClick");
		Tap("InfoButton OnClick");
		Tap("Background OnClick");
		Tap("Background OnClick");
		Assert.True(Find("MenuPanel").activeSelf);
		Assert.False(Find("InfoPanel").activeSelf);
		Assert.Equal("night", Get<UITexture>("Background").mainTexture.name);
	}

	[Fact]
	public void RateButtonOpensTheAndroidLink()
	{
		StartGame();
		Tap("RateButton OnClick");
		Assert.Single(Printed("open url: market://details?id=fireworks.game"));
		// With the android flag off before waking, the rate button is hidden.
		StartGame(() => Get<OpenUrl>("RateButton").android = false);
		Assert.False(Find("RateButton").activeSelf);
	}

	[Fact]
	public void HosePushesBodiesAndPutsOutTheFire()
	{
		StartGame();
		// The fire light's intensity changes within 0.2 s, before the hose is used.
		Light light = Get<Light>("FireLight");
		float intensity = light.intensity;
		Wait(0.2f);
		Assert.NotEqual(intensity, light.intensity);
		// AddForce adds force divided by mass to the velocity, so a z of 5 is the hose's impulse
		// over the crate's mass.
		Tap("hit Hose Crate");
		Assert.Equal(5f, Get<Rigidbody>("Crate").velocity.z);
		// Hitting the fire stops emission on both particle systems and turns off the light.
		Tap("hit Hose Fire");
		Assert.False(Get<ParticleSystem>("Flames").enableEmission);
		Assert.False(Get<ParticleSystem>("Embers").enableEmission);
		Assert.False(light.enabled);
	}

	[Fact]
	public void SmokePlaysAnExtinguishSoundWhenItStarts()
	{
		StartGame();
		// Counted right after the first frame, the smoke's start gives exactly one hiss.
		Assert.Single(Printed("sound: hiss"));
	}

	[Fact]
	public void MultiplierScalesTheParticleSystems()
	{
		// isPlaying needs the system to be playing and either still emitting or holding live
		// particles, so true here means the scaled system is running.
		StartGame();
		ParticleSystem sparkles = Get<ParticleSystem>("Sparkles");
		Assert.Equal(2f, sparkles.startSize);
		Assert.Equal(10f, sparkles.startSpeed);
		Assert.Equal(7.5f, sparkles.startLifetime);
		Assert.True(sparkles.isPlaying);
	}
}
