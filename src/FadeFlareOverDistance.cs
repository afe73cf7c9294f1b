/*
 * Sets a LensFlare's brightness each frame from the distance to a target, which defaults to the
 * Player-tagged object. The clamped normalized distance is raised to fadePower, interpolated
 * between the close and far intensities, then scaled by the sun-angle curve.
 */
using UnityEngine;

[RequireComponent(typeof(LensFlare))]
public class FadeFlareOverDistance : MonoBehaviour     // fades the light in the middle of the beacons with distance
{
    public LensFlare flare;
    public Transform target;
    public float fadeCloseDistance;
    public float fadeFarDistance = 200;
    public float fadeCloseIntensity = 1;
    public float fadeFarIntensity;
    public AnimationCurve sunAngleBrightnessCurve;

    public float fadePower = 1;

    public bool fadeEnabled = true;

    void Start()
    {
        if (flare == null)
        {
            flare = gameObject.GetComponent<LensFlare>();
        }

        if (target == null)
        {
            target = GameObject.FindWithTag("Player").GetComponent<Transform>();
        }
    }

    void Update()
    {

        if (fadeEnabled)
        {
            fadeFlare();
        }
    }

    void fadeFlare()
    {

        float distance = Vector3.Distance(transform.position, target.position);

        float intensity = Mathf.Clamp01(MathLibrary.GetNormalizedValueBetween(fadeCloseDistance, fadeFarDistance, distance));

        // fadePower bends the fade curve: a normalized value of 0.5 with power 2 becomes 0.25, so
        // brightness stays near the close intensity for longer.
        intensity = Mathf.Pow(intensity, fadePower);

        // LerpAngle treats its ends as degrees, but for intensities less than 180 apart it gives
        // the same result as a plain Lerp.
        intensity = Mathf.LerpAngle(fadeCloseIntensity, fadeFarIntensity, intensity);

        intensity *= sunAngleBrightnessCurve.Evaluate(EnvironmentControl.instance.sun.angleFromHorizon);

        flare.brightness = intensity;
    }

    /// <summary>
    /// Returns the cosine of the angle between the camera's forward direction and the direction
    /// from the target to this object: 1 when looking straight at it, and 0 or less when it is
    /// beside or behind the camera.
    /// </summary>
    float flarePeripheralFalloff()
    {

        Vector3 vec = transform.position - target.transform.position;

        return Vector3.Dot(Camera.main.transform.forward.normalized, vec.normalized);
    }
}
