// The start: plays Unity's part for the game's scripts. It builds the one scene, "game", in code,
// runs frames and delivers the taps typed on standard input, one command a line.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Seconds of game time in one frame, so 50 frames make a second; every frame, those of Wait
	/// included, is this long before Time.timeScale is applied.
	/// </summary>
	public const float FrameLength = 0.02f;

	/// <summary>
	/// Loads the scene, then runs one frame so that Start has run on the scene's active behaviours
	/// before the first command is read; the loop ends at the end of input or once a script calls
	/// Application.Quit.
	/// </summary>
	public static void Main()
	{
		bool quit = false;
		// Application.Quit only raises this event, so the flag lets the command and frame under
		// way finish before the loop stops.
		Application.quitting += () => quit = true;
		Host.LoadScene(BuildScene);
		Host.Frame(FrameLength);
		string line;
		// The flag is tested before ReadLine, so no further line is read after quitting.
		while (!quit && (line = Console.ReadLine()) != null)
		{
			Run(line);
		}
	}

	// Runs one command, then one frame, since in Unity a tap and the next never fall in one frame.
	public static void Run(string line)
	{
		// Empty entries are dropped, so runs of spaces do not change the count; a blank line
		// matches no branch and only advances one frame.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 2 && words[0] == "wait")
		{
			// The invariant culture makes "0.5" read the same under any locale; text that is not a
			// number makes float.Parse throw a FormatException out of Run.
			Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
		}
		else if (words.Length == 3 && words[0] == "hit")
		{
			// Both names are looked up, so each missing one is reported; the hose must carry a
			// ParticleSystem, since Host.Collide stores the events on it.
			GameObject hose = Find(words[1]), target = Find(words[2]);
			if (hose && target)
			{
				// One event, whose collider is the target's Collider (null when it has none) and
				// whose velocity is 5 along z; Collide then sends OnParticleCollision(target) to
				// the hose.
				Host.Collide(hose.GetComponent<ParticleSystem>(), target, new ParticleCollisionEvent
				{
					collider = target.GetComponent<Collider>(),
					velocity = new Vector3(0f, 0f, 5f)
				});
			}
		}
		else if (words.Length == 2 && words[0] == "show")
		{
			GameObject go = Find(words[1]);
			if (go)
			{
				Show(go);
			}
		}
		else if (words.Length == 2 || words.Length == 3)
		{
			// Any other two or three words are an object, a method and an optional number; a line
			// starting with wait or show and two words never gets here.
			GameObject go = Find(words[0]);
			if (go)
			{
				// The cast to object gives both branches of the conditional one type; int.Parse
				// throws on text that is not a whole number, and a null value makes SendMessage
				// call the method with no argument.
				go.SendMessage(words[1], words.Length == 3 ? (object)int.Parse(words[2]) : null);
			}
		}
		else if (words.Length > 0)
		{
			// Reached only with one word or more than three, since every two- or three-word line
			// is taken above.
			Console.WriteLine("commands: <object> <Method> [whole number], wait <seconds>, hit <object> <target>, show <object>");
		}
		// Every line, even a blank or unknown one, advances exactly one frame.
		Host.Frame(FrameLength);
	}

	public static void Wait(float seconds)
	{
		// Rounds to the nearest count of frames: "wait 1" gives 50 frames, and Run adds one more,
		// 51 in all; zero or negative seconds give none here.
		for (int frames = (int)Math.Round(seconds / FrameLength); frames > 0; frames--)
		{
			Host.Frame(FrameLength);
		}
	}

	static GameObject Find(string name)
	{
		// The first object created with this name is returned, active or not.
		GameObject go = GameObject.Find(name);
		if (!go)
		{
			Console.WriteLine("no object named " + name);
		}
		return go;
	}

	/// <summary>
	/// Prints the object's state and, for each component, its public fields, static ones included,
	/// and its public non-indexed properties, each value through Format.
	/// </summary>
	static void Show(GameObject go)
	{
		Console.WriteLine(go.name + (go.activeInHierarchy ? " is active" : " is inactive"));
		foreach (Component component in go.GetComponents<Component>())
		{
			Type type = component.GetType();
			Console.WriteLine("  " + type.Name);
			foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static))
			{
				Console.WriteLine("    " + field.Name + " = " + Format(field.GetValue(component)));
			}
			// Properties declared on Behaviour are kept, so enabled is listed, while those
			// declared on Component and Object are skipped.
			foreach (PropertyInfo property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
			{
				// What every component has (gameObject, transform, name) is left out.
				if (property.GetIndexParameters().Length == 0 && property.DeclaringType != typeof(Component)
					&& property.DeclaringType != typeof(UnityEngine.Object))
				{
					Console.WriteLine("    " + property.Name + " = " + Format(property.GetValue(component)));
				}
			}
		}
	}

	/// <summary>
	/// Unity objects print by name, arrays item by item, anything else in the invariant culture, so
	/// 0.8f prints as 0.8 under any locale.
	/// </summary>
	static string Format(object value)
	{
		if (value is UnityEngine.Object)
		{
			UnityEngine.Object obj = (UnityEngine.Object)value;
			// A destroyed object still passes the is test, but its bool conversion is false, so it
			// prints as null.
			return obj ? obj.name : "null";
		}
		if (value is Array)
		{
			// Each item goes back through Format, so the Audio object's sounds print as [fuse,
			// wick, boom, petard].
			return "[" + string.Join(", ", ((Array)value).Cast<object>().Select(Format)) + "]";
		}
		return value == null ? "null" : Convert.ToString(value, CultureInfo.InvariantCulture);
	}

	// The scene "game", with the values its inspector would hold. Load it with Host.LoadScene.
	public static void BuildScene()
	{
		// Host.LoadScene does not set the level name, so the scene sets it; no script wakes before
		// this method returns.
		Application.loadedLevelName = "game";
		// Clip lengths are in seconds; a non-looping AudioSource counts as playing until that time
		// has passed.
		AudioClip fuse = new AudioClip("fuse", 2f), wick = new AudioClip("wick", 3f);
		AudioClip boom = new AudioClip("boom", 1.5f), petard = new AudioClip("petard", 1f);

		// No Awake or OnEnable runs while building; afterwards LoadScene wakes the active root
		// objects in the order they are made here, AdMob first, and each wakes its active children
		// in turn.
		New("AdMob").AddComponent<AdMob>();
		New("GameSettings").AddComponent<GameSettings>();
		New("Audio").AddComponent<AudioPlayerScript>().sounds = new[] { fuse, wick, boom, petard };
		GameObject music = New("Music");
		music.AddComponent<AudioSource>();
		MusicPlayer player = music.AddComponent<MusicPlayer>();
		player.musicPlayerMode = MusicPlayerMode.NormalPlay;
		player.playlist = new[] { new AudioClip("track1", 3f), new AudioClip("track2", 2f) };

		GameObject mainObject = New("Main");
		Main main = mainObject.AddComponent<Main>();
		main.nearUICamera = New("NearCamera", mainObject).AddComponent<Camera>();
		GameObject far = New("FarCamera", mainObject, false);
		main.farUICamera = far.AddComponent<Camera>();
		main.particleCamera = New("ParticleCamera", mainObject).AddComponent<Camera>();
		// Copies whatever nearCamSize holds before Main wakes, that is its initial value.
		main.particleCamera.orthographicSize = main.nearCamSize;
		// Both tweens sit on the inactive FarCamera, so they wake only once it is activated.
		main.cameraSizeTween = new[] { Tween<TweenOrthoSize>(far) };
		main.cameraPositionTween = new[] { Tween<TweenPosition>(far) };
		// All three levels are inactive children of Main; index 0 is Level1.
		main.levels = new[]
		{
			BuildFuseLevel(mainObject, fuse, boom, petard),
			BuildSparklerLevel(mainObject, wick),
			BuildStripLevel(mainObject, fuse, petard)
		};

		GameObject select = New("SelectLevel");
		SelectLevel selectLevel = select.AddComponent<SelectLevel>();
		selectLevel.mainMenuContainer = New("MainMenu", select, false);
		selectLevel.levelSelectContainer = New("LevelSelectUI", select);
		selectLevel.gameContainer = New("GameUI", select);
		selectLevel.levels = Enumerable.Range(1, 3)
			.Select(i => New("Preview" + i, selectLevel.levelSelectContainer, false)).ToArray();
		LockItem lockItem = selectLevel.levels[2].AddComponent<LockItem>();
		lockItem.itemIndex = 3;
		lockItem.lockOnStart = true;

		GameObject menuObject = New("Menu");
		Menu menu = menuObject.AddComponent<Menu>();
		menu.menuType = MenuType.GameMenu;
		menu.gameMenuButton = New("GameMenuButton", menuObject);
		menu.gameMenu = New("GameMenu", menuObject, false);
		menu.winMenu = New("WinMenu", menuObject, false);
		menu.looseMenu = New("LooseMenu", menuObject, false);
		GameObject mute = New("MuteButton", menuObject);
		ToggleImage toggleImage = mute.AddComponent<ToggleImage>();
		toggleImage.trueSpriteName = "sound_on";
		toggleImage.falseSpriteName = "sound_off";
		toggleImage.button = mute.AddComponent<UIButton>();

		GameObject video = New("RewardedVideo");
		RewardedVideoController controller = video.AddComponent<RewardedVideoController>();
		controller.lockUI = New("LockUI", video, false);
		controller.lockDialogUI = New("LockDialog", video, false);
		controller.rewardDialogUI = New("RewardDialog", video, false);
		controller.rewardAmountLabel = New("RewardLabel", controller.rewardDialogUI).AddComponent<UILabel>();
		controller.successSound = new AudioClip("success", 1f);
		controller.denySound = new AudioClip("deny", 1f);
		New("TimeItem").AddComponent<TimeBasedItem>();

		ToggleObjectsOnClick info = New("InfoButton").AddComponent<ToggleObjectsOnClick>();
		info.switchType = SwitchType.BothSides;
		info.activate = new[] { New("MenuPanel") };
		// The null parent is passed only to reach the active argument: InfoPanel is a root object
		// that starts inactive.
		info.deactivate = new[] { New("InfoPanel", null, false) };
		GameObject background = New("Background");
		ToggleTextureOnClick toggleTexture = background.AddComponent<ToggleTextureOnClick>();
		toggleTexture.switchType = SwitchType.BothSides;
		toggleTexture.textureComponent = background.AddComponent<UITexture>();
		toggleTexture.from = new Texture2D { name = "day" };
		toggleTexture.to = new Texture2D { name = "night" };
		// The texture starts as from, the day texture.
		toggleTexture.textureComponent.mainTexture = toggleTexture.from;
		New("RateButton").AddComponent<OpenUrl>().andoidURL = "market://details?id=fireworks.game";

		GameObject fire = New("Fire");
		fire.AddComponent<ExtinguishableParticleSystem>();
		// The Collider lets "hit Hose Fire" hand the hose an event with its collider set; Crate
		// below is another such target.
		fire.AddComponent<Collider>();
		New("Flames", fire).AddComponent<ParticleSystem>();
		New("Embers", fire).AddComponent<ParticleSystem>();
		GameObject fireLight = New("FireLight", fire);
		fireLight.AddComponent<Light>();
		fireLight.AddComponent<FireLight>();
		GameObject hose = New("Hose");
		// This ParticleSystem is the one the hit command passes to Host.Collide.
		hose.AddComponent<ParticleSystem>();
		hose.AddComponent<WaterHoseParticles>();
		GameObject crate = New("Crate");
		crate.AddComponent<Collider>();
		crate.AddComponent<Rigidbody>();
		GameObject smoke = New("Smoke");
		smoke.AddComponent<AudioSource>();
		smoke.AddComponent<SmokeParticles>().extinguishSounds = new[] { new AudioClip("hiss1", 1f), new AudioClip("hiss2", 1f) };
		GameObject burst = New("Burst");
		burst.AddComponent<ParticleSystemMultiplier>().multiplier = 2f;
		New("Sparkles", burst).AddComponent<ParticleSystem>();
	}

	// Level 1: a petard's fuse, whose effect resets the level once its particles have finished.
	static GameObject BuildFuseLevel(GameObject main, AudioClip fuseSound, AudioClip boom, AudioClip crackle)
	{
		GameObject level = New("Level1", main, false);
		GameObject fuseObject = New("Fuse", level);
		// The stub clamps fillAmount to 0..1, so 0.8 is stored as it is.
		fuseObject.AddComponent<UI2DSprite>().fillAmount = 0.8f;
		Fuse fuse = fuseObject.AddComponent<Fuse>();
		fuse.type = PetardType.Petard;
		fuse.timer = 5f;
		fuse.fuseSound = fuseSound;
		fuse.effectSound = boom;
		Tween<TweenPosition>(New("FuseFire", fuseObject));
		fuse.sparksObject = New("FuseSparks", fuseObject, false);
		fuse.petardSprite = New("Petard", level).AddComponent<UI2DSprite>();
		fuse.effectObject = New("Blast", level, false);
		ParticleSystem blast = fuse.effectObject.AddComponent<ParticleSystem>();
		// A single, non-repeating burst: emission lasts one second and each particle lives one
		// second.
		blast.loop = false;
		blast.duration = 1f;
		blast.startLifetime = 1f;
		fuse.effectObject.AddComponent<LevelResetter>();
		fuse.soundScript = fuse.effectObject.AddComponent<PlaySound>();
		fuse.soundScript.playFromStart = true;
		fuse.soundScript.sounds = new[] { crackle };
		return level;
	}

	// Level 2: a sparkler on the level's root, where Main.ResetLevel looks for it.
	static GameObject BuildSparklerLevel(GameObject main, AudioClip wick)
	{
		GameObject level = New("Level2", main, false);
		BengFire sparkler = level.AddComponent<BengFire>();
		// Awake adds the parts' times, so the tweens start from 0.
		sparkler.firePos = Tween<TweenPosition>(New("SparklerFire", level));
		sparkler.firePos.duration = 0f;
		sparkler.wickTween = Tween<TweenPosition>(New("SparklerWick", level));
		sparkler.wickTween.duration = 0f;
		sparkler.bengStickParts = Enumerable.Range(1, 3)
			.Select(i => New("StickPart" + i, level).AddComponent<UI2DSprite>()).ToArray();
		// One burn time per stick part, the same count as bengStickParts: 6 seconds in all, then
		// endDelay.
		sparkler.timeFirePart = new[] { 1.5f, 2.5f, 2f };
		sparkler.endDelay = 1f;
		sparkler.sparksObject = New("SparklerSparks", level, false);
		sparkler.soundWick = wick;
		return level;
	}

	// Level 3: a petard strip of three lines of two petards.
	static GameObject BuildStripLevel(GameObject main, AudioClip fuseSound, AudioClip petard)
	{
		GameObject level = New("Level3", main, false);
		GameObject stripObject = New("PetardLent", level);
		stripObject.AddComponent<UI2DSprite>();
		PetardLent strip = stripObject.AddComponent<PetardLent>();
		strip.timer = 7f;
		strip.delayBoom = 0.2f;
		strip.fuseSound = fuseSound;
		strip.moveScript = Tween<TweenPosition>(New("StripFire", stripObject));
		strip.moveWick = Tween<TweenPosition>(New("StripWick", stripObject));
		strip.sparksObject = New("StripSparks", stripObject, false);
		// Three lines, PetardLine1 to PetardLine3, each with two petard sprites and its own fuse
		// sprite, all active under the strip.
		strip.lines = Enumerable.Range(1, 3).Select(i =>
		{
			PetardLine line = New("PetardLine" + i, stripObject).AddComponent<PetardLine>();
			line.effectSound = petard;
			line.petardSprite1 = PetardSprite("Petard" + i + "a", line.gameObject);
			line.petardSprite2 = PetardSprite("Petard" + i + "b", line.gameObject);
			line.fuseSprite = New("LineFuse" + i, line.gameObject).AddComponent<UI2DSprite>();
			return line;
		}).ToArray();
		return level;
	}

	// A petard sprite whose first child is its effect, inactive until the blast.
	static UI2DSprite PetardSprite(string name, GameObject line)
	{
		GameObject petard = New(name, line);
		// Made before anything else on the petard, so it is child 0: children keep the order they
		// were parented in.
		New(name + "Blast", petard, false);
		return petard.AddComponent<UI2DSprite>();
	}

	static GameObject New(string name, GameObject parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
		{
			// Parented before SetActive, so activeInHierarchy is judged under the parent; while
			// LoadScene builds, neither step wakes a script.
			go.transform.parent = parent.transform;
		}
		go.SetActive(active);
		return go;
	}

	// Tweens wait, disabled, until the game plays them.
	static T Tween<T>(GameObject go) where T : UITweener, new()
	{
		T tween = go.AddComponent<T>();
		// Disabled before the scene wakes: Awake still runs, but no OnEnable, and Host.Frame
		// neither starts nor updates the tween until PlayForward enables it.
		tween.enabled = false;
		return tween;
	}
}
