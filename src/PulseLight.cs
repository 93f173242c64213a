/*
 * Pulses the renderer's emission. Start records the starting emission colour once, and each frame
 * scales it by a brightness that ping-pongs between 0.1 and 1.0.
 */
using UnityEngine;

public class PulseLight : MonoBehaviour {
    Color _color;

	void Start () {
        Renderer rend = GetComponent<Renderer>();
        Material mat = rend.material;
        _color = mat.GetColor("_EmissionColor");
    }
	
	void Update () {
        Renderer rend = GetComponent<Renderer>();
        Material mat = rend.material;
        float brightness = Mathf.PingPong(Time.time, 0.9f) + 0.1f;
        Color finalcolor = _color * Mathf.LinearToGammaSpace(brightness);
        mat.SetColor("_EmissionColor", finalcolor);
    }
}
