/*
 * Makes a light flicker and wander while burning, driving both its intensity and its local
 * position from Perlin noise that moves with time, until Extinguish stops it.
 */
using UnityEngine;

public class FireLight : MonoBehaviour
{
    private float rnd;
    private bool burning = true;

    void Start()
    {
        // A random offset into the noise field, so several lights started together do not flicker
        // in step.
        rnd = Random.value * 100f;


    }

    void Update()
    {
        if (burning)
        {
            // Perlin output lies roughly in 0 to 1, so intensity swings between about 0 and 2.
            GetComponent<Light>().intensity = 2f * Mathf.PerlinNoise(
                          rnd + Time.time,
                          rnd + 1f + Time.time * 1f
                        );

            // Each axis samples the noise at its own offset and twice the speed of the intensity
            // noise, and subtracting 0.5 centres it, giving a jitter of about ±0.5.
            float noiseX = Mathf.PerlinNoise(
                           rnd + (Time.time * 2f),
                           rnd + 1f + (Time.time * 2f)
                        ) - 0.5f;

            float noiseY = Mathf.PerlinNoise(
                           rnd + 2f + (Time.time * 2f),
                           rnd + 3f + (Time.time * 2f)
                        ) - 0.5f;

            float noiseZ = Mathf.PerlinNoise(
                           rnd + 4f + (Time.time * 2f),
                           rnd + 5f + (Time.time * 2f)
                        ) - 0.5f;

            // The jitter is applied around a point one unit above the parent's origin.
            transform.localPosition = Vector3.up + new Vector3(noiseX, noiseY, noiseZ) * 1f;
        }
    }

    public void Extinguish()
    {
        burning = false;
        // The position is left wherever the last frame put it.
        GetComponent<Light>().enabled = false;
    }
}
