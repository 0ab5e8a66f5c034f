using System;
using System.IO;
using System.Linq;
using UnityEngine;

// Each test starts the example's scene with no saved settings and reads what the game printed.
public abstract class SceneTest : IDisposable
{
	private readonly StringWriter output = new StringWriter();
	private readonly TextWriter console = Console.Out;

	protected SceneTest()
	{
		PlayerPrefs.DeleteAll();
		Console.SetOut(output);
	}

	public void Dispose()
	{
		Console.SetOut(console);
	}

	// Loads the scene as the example does, tweak changing its values before it wakes, and runs the
	// first frame.
	protected static void StartGame(Action tweak = null)
	{
		Host.LoadScene(() =>
		{
			Program.BuildScene();
			if (tweak != null)
			{
				tweak();
			}
		});
		Host.Frame(Program.FrameLength);
	}

	protected static void Tap(string command)
	{
		Program.Run(command);
	}

	protected static void Wait(float seconds)
	{
		Program.Wait(seconds);
	}

	protected static GameObject Find(string name)
	{
		return GameObject.Find(name);
	}

	protected static T Get<T>(string name) where T : class
	{
		return Find(name).GetComponent<T>();
	}

	protected string[] Printed(string start)
	{
		return output.ToString().Split('\n').Where(line => line.StartsWith(start)).ToArray();
	}

	// An object whose particles are given off for 0.5 s and live 0.5 s, with a PlaySound on them.
	protected static PlaySound Sparkle(string name, SoundPlayTime when, string clip)
	{
		GameObject go = new GameObject(name);
		ParticleSystem particles = go.AddComponent<ParticleSystem>();
		particles.loop = false;
		particles.duration = 0.5f;
		particles.startLifetime = 0.5f;
		PlaySound sound = go.AddComponent<PlaySound>();
		sound.soundPlayTime = when;
		sound.playOneTime = false;
		sound.sounds = new[] { new AudioClip(clip, 1f) };
		return sound;
	}

	protected static bool LoopPlaying()
	{
		return Find("Audio").GetComponents<AudioSource>().Any(source => source.isPlaying);
	}
}
