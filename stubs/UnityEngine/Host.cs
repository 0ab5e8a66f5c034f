// Stand-in for the Unity engine: the host's own calls, which play the part of Unity's player loop and
// scene loading for the example and the tests. Unity has no such class.
using System;
using System.Linq;

namespace UnityEngine
{
	public static class Host
	{
		internal static bool loading;

		// Unloads the scene before, builds the new one with every value set, then wakes its active
		// objects, as loading a scene does: Awake and OnEnable come after the inspector values.
		public static void LoadScene(Action build)
		{
			Unload();
			int first = GameObject.all.Count;
			loading = true;
			try
			{
				build();
			}
			finally
			{
				loading = false;
			}
			foreach (GameObject go in GameObject.all.Skip(first).ToArray())
			{
				if (go && go.transform.parent == null && go.activeSelf)
				{
					go.Propagate(true);
				}
			}
		}

		// Destroys every object not kept by DontDestroyOnLoad.
		public static void Unload()
		{
			foreach (GameObject go in GameObject.all.ToArray())
			{
				if (go && !go.keep && go.transform.parent == null)
				{
					go.Kill();
				}
			}
		}

		// One frame: Start for behaviours that have not started, Update, then audio and particles.
		public static void Frame(float length)
		{
			Time.deltaTime = length * Time.timeScale;
			Time.time += Time.deltaTime;
			Component[] components = GameObject.all.SelectMany(go => go.components).ToArray();
			Behaviour[] behaviours = components.OfType<Behaviour>().ToArray();
			foreach (Behaviour behaviour in behaviours)
			{
				if (!behaviour.started && behaviour.Runs)
				{
					behaviour.started = true;
					behaviour.Call("Start");
				}
			}
			foreach (Behaviour behaviour in behaviours)
			{
				if (behaviour.started && behaviour.Runs)
				{
					behaviour.Call("Update");
				}
			}
			foreach (Component component in components)
			{
				if (!component.destroyed && component.gameObject.activeInHierarchy)
				{
					component.Tick(length);
				}
			}
		}

		// The system's particles hit other: the physics hands in the events and sends
		// OnParticleCollision(other) to the system's object.
		public static void Collide(ParticleSystem system, GameObject other, params ParticleCollisionEvent[] events)
		{
			system.collisions = events;
			system.gameObject.SendMessage("OnParticleCollision", other);
		}
	}
}
