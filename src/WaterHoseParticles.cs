/*
 * Handles collisions of water particles: each collision event pushes the hit rigidbody along the
 * particle's velocity and broadcasts Extinguish to the hit object and its children, such as fire
 * lights and extinguishable particle systems.
 */
using UnityEngine;

public class WaterHoseParticles : MonoBehaviour
{
	public float force = 1f;
	private ParticleCollisionEvent[] collisionEvents = new ParticleCollisionEvent[16];
    public static float lastSoundTime = 0;

	void OnParticleCollision(GameObject other)
	{
		// The buffer grows to the size the system reports as safe before events are copied into
		// it.
		int safeLength = GetComponent<ParticleSystem>().GetSafeCollisionEventSize();
		if (collisionEvents.Length < safeLength)
			collisionEvents = new ParticleCollisionEvent[safeLength];

		int numCollisionEvents = GetComponent<ParticleSystem>().GetCollisionEvents(other, collisionEvents);

		int i = 0;
		while (i < numCollisionEvents)
		{
            if(Time.time > lastSoundTime + 0.2f)
            {
                lastSoundTime = Time.time;
            }

			Collider col = collisionEvents[i].collider;
			if (col.attachedRigidbody != null)
			{
				Vector3 vel = collisionEvents[i].velocity;
				// The impulse equals the particle velocity times force, so faster particles push
				// harder.
				col.attachedRigidbody.AddForce(vel * force, ForceMode.Impulse);
			}
			// The broadcast runs once per collision event, so one call can extinguish the same
			// object several times; DontRequireReceiver allows objects with no Extinguish method.
			other.BroadcastMessage("Extinguish", SendMessageOptions.DontRequireReceiver);
			++i;
		}
	}
}
