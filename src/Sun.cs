using UnityEngine;
/// <summary>
/// A sun that can be either the moon or the actual sun
/// </summary>
public class Sun : CelestialBody {
    /// <summary>
    /// This is set only in onCreate, from whether a Light is present.
    /// </summary>
    [System.NonSerialized]
    public bool givesLight; // Most moons are just reflective bodies with no actual light
    // Max brightness for this object
    [Range(0, 5)]
    public float maxLightBrightness = .5f;
    [Range(0, 2)]
    public float maxFlareBrightness = 1f;

    // Color and effect curves
    public AnimationCurve lightGraph = new AnimationCurve(new Keyframe(-10f, 0), new Keyframe(45f, 1f));
    public float lightGraphScalar = 1;
    public AnimationCurve flareGraph = new AnimationCurve(new Keyframe(-10f, 0), new Keyframe(45f, 1f));
    public AnimationCurve sunshaftGraph = new AnimationCurve(new Keyframe(-10f, 0.1f), new Keyframe(45f, 0.4f));
    Color _shaftColor = Color.white;

    public override void onCreate() {
        if (gameObject.GetComponent<Light>() != null)
            givesLight = true;
    }

    public float getSunshaftIntensity() {
        return sunshaftGraph.Evaluate(angleFromHorizon);
    }

    public override void afterUpdate() {
        // The Light and the LensFlare on this object are each optional.
        if (givesLight)
            gameObject.GetComponent<Light>().intensity = lightGraph.Evaluate(angleFromHorizon) * lightGraphScalar;
        LensFlare flare = gameObject.GetComponent<LensFlare>();
        if (flare != null)
            flare.brightness = flareGraph.Evaluate(angleFromHorizon);
    }

    public float sunLightIntensity {
        get {
            return lightGraph.Evaluate(angleFromHorizon) * lightGraphScalar;
        }
    }

    public Color shaftColor {
        get {
            return _shaftColor; 
        }
        set {
            _shaftColor = value;
        }
    }
}
