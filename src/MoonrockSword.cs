/*
 * Brightens the sword's material colour and light each frame in proportion to the environment's
 * moon power, starting from the colour read at Start.
 */
using UnityEngine;

public class MoonrockSword : MonoBehaviour {

    public HandheldItem handheldItemScript;

    public float glow = 1;
    public float lightIntensity = 1;

    public Color baseColor;

    public Light glowLight;

    bool _active = true;

    float _currentGlow = 0;

    // Use this for initialization
    void Start ()
    {
        baseColor = GetComponent<Renderer>().material.color;
	}
	
	// Update is called once per frame
	void Update ()
    {
        if(_active)
        {
            _currentGlow = glow * EnvironmentControl.instance.moonPower;

            // Example: glow 1 and moonPower 0.5 multiply the base colour by 1.5 and set the light
            // to 0.5 times lightIntensity.
            GetComponent<Renderer>().material.color = baseColor * (1+_currentGlow);

            glowLight.intensity = _currentGlow * lightIntensity;
        }
	}
}
