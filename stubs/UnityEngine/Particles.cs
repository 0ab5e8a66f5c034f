// Stand-in for the Unity engine's particles and physics: a particle system counts its particles and
// the collision events a host hands in; a rigidbody takes impulses.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class ParticleSystem : Component
	{
		private const float ParticlesPerSecond = 10f;

		public float duration = 5f;
		public float startLifetime = 5f;
		public float startSize = 1f;
		public float startSpeed = 5f;
		public bool loop = true;
		public bool enableEmission = true;

		private readonly List<float> ages = new List<float>();
		private bool playing;
		private bool emitting;
		private float elapsed;
		private float due;
		internal ParticleCollisionEvent[] collisions = new ParticleCollisionEvent[0];

		// False once emission has ended and the last particle died.
		public bool isPlaying
		{
			get { return playing && (emitting || ages.Count > 0); }
		}

		public int particleCount
		{
			get { return ages.Count; }
		}

		public void Play()
		{
			playing = true;
			emitting = true;
			elapsed = 0f;
		}

		public void Stop()
		{
			emitting = false;
		}

		public void Clear()
		{
			ages.Clear();
		}

		// Plays when its object becomes active, as playOnAwake does.
		internal override void OnActivation(bool on)
		{
			Clear();
			if (on)
			{
				Play();
			}
			else
			{
				playing = false;
			}
		}

		internal override void Tick(float frameLength)
		{
			float dt = Time.deltaTime;
			for (int i = ages.Count - 1; i >= 0; i--)
			{
				ages[i] += dt;
				if (ages[i] >= startLifetime)
				{
					ages.RemoveAt(i);
				}
			}
			if (emitting)
			{
				for (due += enableEmission ? dt * ParticlesPerSecond : 0f; due >= 1f; due--)
				{
					ages.Add(0f);
				}
				elapsed += dt;
				if (!loop && elapsed >= duration)
				{
					emitting = false;
				}
			}
		}

		public int GetSafeCollisionEventSize()
		{
			return collisions.Length;
		}

		public int GetCollisionEvents(GameObject other, ParticleCollisionEvent[] events)
		{
			int count = Math.Min(collisions.Length, events.Length);
			Array.Copy(collisions, events, count);
			return count;
		}
	}

	public struct ParticleCollisionEvent
	{
		public Collider collider;
		public Vector3 velocity;
	}

	public sealed class Collider : Component
	{
		public Rigidbody attachedRigidbody
		{
			get { return GetComponent<Rigidbody>(); }
		}
	}

	public enum ForceMode { Impulse }

	public sealed class Rigidbody : Component
	{
		public float mass = 1f;
		public Vector3 velocity;

		// The only mode called is Impulse: force / mass is added to the velocity at once.
		public void AddForce(Vector3 force, ForceMode mode)
		{
			velocity = velocity + force * (1f / mass);
		}
	}
}
