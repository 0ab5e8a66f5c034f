/*
 * At Start, scales every particle system on this object and its children by multiplier, then
 * clears and replays them so the new values take effect.
 */
using UnityEngine;

public class ParticleSystemMultiplier : MonoBehaviour
{
    public float multiplier = 1.0f;

    void Start()
    {
        ParticleSystem[] systems = GetComponentsInChildren<ParticleSystem>();
        foreach (ParticleSystem ps in systems)
        {
            ps.startSize *= multiplier;
            ps.startSpeed *= multiplier;
            // Lifetime uses the point halfway between multiplier and 1, so multiplier 3 scales
            // lifetime by 2 while size and speed triple.
            ps.startLifetime *= Mathf.Lerp(multiplier, 1f, 0.5f);
            ps.Clear();
            ps.Play();
        }
    }
}
