/*
 * Jitters the local position randomly each frame, multiplying the amplitude by falloff each frame.
 */
using UnityEngine;

public class ScreenShake : MonoBehaviour
{
    public float amplitude;
    public float falloff = 0.9f;

    void Update()
    {
        transform.localPosition = Random.insideUnitSphere * amplitude;
        amplitude *= falloff;
    }
}
