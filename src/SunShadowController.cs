/*
 * Keeps only one of two lights casting shadows: the sun while it is above the horizon, the moon
 * otherwise. Each light's configured shadow mode is cached in Awake and restored when that light
 * becomes the caster.
 */
using System;
using UnityEngine;

public class SunShadowController: MonoBehaviour {
    public Sun sun;
    public Sun moon;

    private caster sunStruct;
    private caster moonStruct;
    private caster currentShadowCaster;

    private struct caster {
        public Sun sun;
        public LightShadows cache;
    }

    private void Awake() {
        sunStruct.sun = sun;
        // Both objects need a Light component, or these lookups fail.
        sunStruct.cache = sun.gameObject.GetComponent<Light>().shadows;
        moonStruct.sun = moon;
        moonStruct.cache = moon.gameObject.GetComponent<Light>().shadows;

        // Starting from the moon lets the following switch turn off the moon's shadows and enable
        // the sun's.
        currentShadowCaster = moonStruct;

        switchShadows(sunStruct);
    }

    private void Update() {
        if (sunStruct.sun.angleFromHorizon > 0) {
            // Struct equality compares the stored Sun reference and the cached shadow mode field
            // by field.
            if(currentShadowCaster.Equals(moonStruct))
                switchShadows(sunStruct);
        }
        else {
            if (currentShadowCaster.Equals(sunStruct))
                switchShadows(moonStruct);

            // Fade shadows in when the moon comes over the horizon
            if (sunStruct.sun.angleFromHorizon > -10f)
                shadowFade(moonStruct);
            else
                moonStruct.sun.gameObject.GetComponent<Light>().shadowStrength = 1;
        }
    }

    private void switchShadows(caster shadowCaster) {
        currentShadowCaster.sun.gameObject.GetComponent<Light>().shadowStrength = 0;
        currentShadowCaster.sun.gameObject.GetComponent<Light>().shadows = LightShadows.None;
        shadowCaster.sun.gameObject.GetComponent<Light>().shadowStrength = 1;
        shadowCaster.sun.gameObject.GetComponent<Light>().shadows = shadowCaster.cache;
        currentShadowCaster = shadowCaster;
    }

    private void shadowFade(caster shadowCaster) {
        // This strength comes from the sun's angle, not the moon's: −5° gives 0.5, and at −10° it
        // reaches 1.
        shadowCaster.sun.gameObject.GetComponent<Light>().shadowStrength = Mathf.Abs(sun.angleFromHorizon / 10);
    }
}
