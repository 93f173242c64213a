/*
 * Shows a charge meter. Each frame it lights bars 0 through storedCharge × bars.Length, tints them
 * with the colour for that level and pulses their emission.
 */
using UnityEngine;

public class RechargableBatteryWithMeter : RechargableElectricContainer {

    public GameObject[] bars;
    public int numberofbars;
    public Color[] colors;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Treats storedCharge as a fraction. Example: 0.5 with 4 bars gives 2, so bars 0 to 2 show
        // in colors[2]. colors needs an entry for every level this can reach.
        numberofbars = (int)(storedCharge * bars.Length);
        for (int i = 0; i < bars.Length; i++)
        {
            bars[i].SetActive(i <= numberofbars);
            if (i <= numberofbars)
            {
                Renderer rend = bars[i].GetComponentInChildren<MeshRenderer>();
                Material mat = rend.material;
                mat.color = colors[numberofbars];
                float brightness = Mathf.PingPong(Time.time, 0.9f) + 0.1f;
                Color finalcolor = colors[numberofbars] * Mathf.LinearToGammaSpace(brightness);
                mat.SetColor("_EmissionColor", finalcolor);
            }
            // Below one full bar, bar 0 still pulses, in colors[0].
            if (numberofbars < 1)
            {                              
                Renderer rend = bars[0].GetComponentInChildren<MeshRenderer>();
                Material mat = rend.material;
                float brightness = Mathf.PingPong(Time.time, 0.9f) + 0.1f;
                Color finalcolor = colors[0] * Mathf.LinearToGammaSpace(brightness);
                mat.SetColor("_EmissionColor", finalcolor);
            }    
        }
	}
}
