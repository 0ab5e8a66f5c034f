/*
 * Collects every particle system on this object and its children at Start, and Extinguish turns
 * off their emission so that particles already alive can finish their lifetime.
 */
using UnityEngine;

public class ExtinguishableParticleSystem : MonoBehaviour
{
    private ParticleSystem[] systems;
    public float multiplier = 1.0f;

    void Start()
    {
        systems = GetComponentsInChildren<ParticleSystem>();
    }

    public void Extinguish()
    {
        foreach (ParticleSystem ps in systems)
        {
            ps.enableEmission = false;
        }
    }
}
