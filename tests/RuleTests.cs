/*
 * Checks the branches and timings that the level jobs depend on, using the SceneTest helpers: a
 * firework-type fuse, taps ignored while burning, an immediate level reset, a resetter with its
 * own reset time, and the PlaySound ByTime and playOneTime modes together with Reset. Tweaks
 * passed to StartGame change component values before the scene wakes.
 */
using UnityEngine;
using Xunit;

// The rules and branches that the jobs rest on.
public class RuleTests : SceneTest
{
	[Fact]
	public void FireworkFuseNeitherSwitchesTheCameraNorPlaysTheEffectSound()
	{
		// Firework type: the blast still comes by 5.2 s, but the camera stays near, the petard
		// sprite stays and no boom plays.
		StartGame(() => Get<Fuse>("Fuse").type = PetardType.Firework);
		Tap("SelectLevel LoadLevel");
		Tap("Fuse Play");
		Wait(5.2f);
		Assert.True(Find("Blast").activeSelf);
		Assert.False(Find("FarCamera").activeSelf);
		Assert.True(Get<UI2DSprite>("Petard").enabled);
		Assert.Empty(Printed("sound: boom"));
	}

	[Fact]
	public void PlayIsIgnoredWhileFuseSparklerOrStripBurns()
	{
		StartGame();
		Tap("SelectLevel LoadLevel");
		Tap("Fuse Play");
		Wait(1f);
		Tap("Fuse Play");
		Assert.Single(Printed("sound: fuse"));
		Tap("Main CloseLevel");
		// The level choice survives closing, so one SwitchRight each time moves on to level 2 and
		// then to level 3.
		Tap("SelectLevel SwitchRight");
		Tap("SelectLevel LoadLevel");
		Tap("Level2 Play");
		Wait(1f);
		Tap("Level2 Play");
		// Within the end delay too.
		Wait(5.5f);
		Tap("Level2 Play");
		Assert.Single(Printed("sound: wick"));
		Assert.False(Find("SparklerSparks").activeSelf);
		Tap("Main CloseLevel");
		Tap("SelectLevel SwitchRight");
		Tap("SelectLevel LoadLevel");
		Tap("PetardLent Play");
		Wait(1f);
		Tap("PetardLent Play");
		// Two fuse sounds: one from the first fuse and one from the strip, whose second tap is
		// ignored, since output adds up across the test.
		Assert.Equal(2, Printed("sound: fuse").Length);
	}

	[Fact]
	public void ResetLevelPutsTheSparklerBackAtOnce()
	{
		StartGame();
		Tap("SelectLevel SwitchRight");
		Tap("SelectLevel LoadLevel");
		Tap("Level2 Play");
		Wait(2f);
		// ResetLevel is called directly mid-burn, with no wait, and the sparkler must be back at
		// once.
		Main.Instance.ResetLevel(0);
		Assert.Equal(1f, Get<UI2DSprite>("StickPart1").fillAmount);
		Assert.False(Find("SparklerSparks").activeSelf);
		Assert.False(Get<TweenPosition>("SparklerFire").enabled);
		Assert.False(LoopPlaying());
	}

	[Fact]
	public void LevelResetterWithResetTimeWaitsItsOwnTime()
	{
		// 2 lifetimes of 1 s and the duration of 1 s: the reset comes 3 s after the blast.
		StartGame(() => Get<LevelResetter>("Blast").resetTime = 2f);
		Tap("SelectLevel LoadLevel");
		Tap("Fuse Play");
		Wait(7.6f);
		Assert.True(Find("Blast").activeSelf);
		Wait(0.6f);
		Assert.False(Find("Blast").activeSelf);
		Assert.True(Find("NearCamera").activeSelf);
	}

	[Fact]
	public void ByTimeSoundsEndAfterDurationUntilReset()
	{
		PlaySound sound = null;
		StartGame(() =>
		{
			// Looping particles keep the system alive, so the sound is timed by its delay and
			// duration alone: two booms in 2 s, and after Reset a third within 0.6 s.
			sound = Sparkle("Fountain", SoundPlayTime.ByTime, "boom");
			sound.GetComponent<ParticleSystem>().loop = true;
			sound.delay = 0.5f;
			sound.duration = 1.2f;
		});
		Wait(2f);
		Assert.Equal(2, Printed("sound: boom").Length);
		sound.Reset();
		Wait(0.6f);
		Assert.Equal(3, Printed("sound: boom").Length);
	}

	[Fact]
	public void PlayOneTimePlaysOnceUntilReset()
	{
		PlaySound sound = null;
		StartGame(() =>
		{
			sound = Sparkle("Fountain", SoundPlayTime.Birth, "boom");
			ParticleSystem particles = sound.GetComponent<ParticleSystem>();
			// A duration and lifetime of 5 s keep births going through both waits, so a single
			// boom shows playOneTime at work; Reset allows one more.
			particles.duration = particles.startLifetime = 5f;
			sound.playOneTime = true;
		});
		Wait(1f);
		Assert.Single(Printed("sound: boom"));
		sound.Reset();
		Wait(1f);
		Assert.Equal(2, Printed("sound: boom").Length);
	}
}
