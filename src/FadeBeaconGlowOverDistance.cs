/*
 * Sizes and brightens a beacon's central glow each frame from its distance to a target, which
 * defaults to the object tagged Player. Size and intensity each come from their own close and far
 * distance pair, with each normalized value clamped to 0 to 1 before lerping. Intensity is then
 * scaled by the sun-angle curve and a sine blink, and the result is written to the renderer
 * material's _Brightness property.
 */
using UnityEngine;

public class FadeBeaconGlowOverDistance : MonoBehaviour     // fades the light in the middle of the beacons with distance
{

    public Transform target;
    public float fadeCloseDistance;
    public float fadeFarDistance = 200;
    public float fadeCloseIntensity = 1;
    public float fadeFarIntensity;
    public float blinkSpeed = 1;
    private int brightnessIndex;

    public float closeSizeDistance;
    public float farSizeDistance = 200;

    public float closeSize = 1;
    public float farSize = 100;

    public AnimationCurve sunAngleBrightnessCurve;

    public bool fadeEnabled = true;

    void Start()
    {
        if (target == null)
        {
            // This requires a Player-tagged object with a transform to exist at Start; otherwise
            // this line throws.
            target = GameObject.FindWithTag("Player").GetComponent<Transform>();
        }

        brightnessIndex = Shader.PropertyToID("_Brightness");

    }

    void Update()
    {

        if (fadeEnabled)
        {
            fadeGlow();
        }
    }

    void fadeGlow()
    {

        float distance = Vector3.Distance(transform.position, target.position);

        float size = Mathf.Clamp01(MathLibrary.GetNormalizedValueBetween(closeSizeDistance, farSizeDistance, distance));
        // With the default sizes 1 and 100, a clamped value of 0.5 gives a uniform scale of 50.5.
        size = Mathf.Lerp(closeSize, farSize, size);

        float intensity = Mathf.Clamp01(MathLibrary.GetNormalizedValueBetween(fadeCloseDistance, fadeFarDistance, distance));
        intensity = Mathf.Lerp(fadeCloseIntensity, fadeFarIntensity, intensity);

        intensity *= sunAngleBrightnessCurve.Evaluate(EnvironmentControl.instance.sun.angleFromHorizon);
        // The sine is remapped to the range 0 to 1; unlike Beacon, there is no random offset, so
        // glows using the same blinkSpeed pulse together.
        intensity *= (1 + Mathf.Sin(Time.time * blinkSpeed)) / 2;

        // Reading .material gives this renderer its own material instance, so each glow's
        // brightness is set independently.
        GetComponent<Renderer>().material.SetFloat(brightnessIndex, intensity);
        transform.localScale = new Vector3(size, size, size);
    }
}
